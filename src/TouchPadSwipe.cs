using UnityEngine;

// Multi-touch swipe screen to drive a touch pad
public class TouchPadSwipe : TouchPad
{
	/// <summary>
	/// Eases the pad back to zero when no finger drives it; Curved slows as it nears zero, linear
	/// moves a fixed step each second.
	/// </summary>
	protected override void ZeroWhenUnused()
	{
		if (autoReturnStyle == ReturnStyleOption.Curved)
		{
			// Curved returning
			position.x = Mathf.Lerp(position.x, 0, Time.deltaTime * autoReturnSpeed.x);
			position.y = Mathf.Lerp(position.y, 0, Time.deltaTime * autoReturnSpeed.y);
		}
		else
		{
			// linear returning
			position.x = Mathf.MoveTowards(position.x, 0, Time.deltaTime * autoReturnSpeed.x);
			position.y = Mathf.MoveTowards(position.y, 0, Time.deltaTime * autoReturnSpeed.y);
		}
	}
	protected override void ForEachTouch(Touch touch, Vector2 guiTouchPos)
	{
		base.ForEachTouch(touch, guiTouchPos);
		
		// Runs after the base call, so only the finger the base recorded drives this pad.
		if (lastFingerId != touch.fingerId)
			return;
		
		// If your finger just touched the touchpad, the last touch position is your current position
		if (touch.phase == TouchPhase.Began)
		{
			// Resetting on Began stops the first delta jumping by the distance since the last
			// touch.
			lastTouchPos = touch.position;
			touchDelta = Vector2.zero;
		}
		// smooth our touch delta
		touchDelta = Vector2.Lerp(touchDelta, (lastTouchPos - touch.position) / swipeScale, Time.deltaTime * interpolateTime);
		
		// Note that a touch with a time delta of zero will cause a delta of zero
		if (touch.deltaTime > 0)
		{
			// Position is set, not added, so it always follows the smoothed delta times
			// sensitivity.
			if (useX)
			{
				position.x = touchDelta.x * sensitivity;
			}
			if (useY)
			{
				position.y = touchDelta.y * sensitivity;
			}
		}
		
		lastTouchPos = touch.position;

				// If you put your finger up it means your not touching this button anymore
		if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			ResetJoystick();
		}
	}
}
