// Stand-in for the cross-platform input helper: named virtual axes that scripts feed and read,
// falling back to Input's axes, and TouchPad, a GUITexture that turns its finger into two axes.
using System.Collections.Generic;
using UnityEngine;

public static class CrossPlatformInput
{
	static readonly Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

	static CrossPlatformInput() { Host.Resetting += axes.Clear; }

	/// <summary>The value of the virtual axis registered under the name, else Input.GetAxis.</summary>
	public static float GetAxis(string name)
	{
		VirtualAxis axis;
		return axes.TryGetValue(name, out axis) ? axis.value : Input.GetAxis(name);
	}

	public class VirtualAxis
	{
		public readonly string name;
		internal float value;

		/// <summary>Registers the axis, replacing one registered earlier under the same name.</summary>
		public VirtualAxis(string name)
		{
			this.name = name;
			axes[name] = this;
		}

		public void Update(float value) { this.value = value; }

		internal bool registered { get { VirtualAxis axis; return axes.TryGetValue(name, out axis) && axis == this; } }
	}
}

/// <summary>
/// Each Update hands every touch to ForEachTouch, eases back while none of its fingers is down,
/// and feeds position to the virtual axes named by horizontalAxisName and verticalAxisName.
/// </summary>
public class TouchPad : MonoBehaviour
{
	public enum ReturnStyleOption { Linear, Curved }

	public string horizontalAxisName = "Horizontal";
	public string verticalAxisName = "Vertical";
	public bool useX = true;
	public bool useY = true;
	public float sensitivity = 1f;
	public float swipeScale = 10f;
	public float interpolateTime = 10f;
	public ReturnStyleOption autoReturnStyle = ReturnStyleOption.Linear;
	public Vector2 autoReturnSpeed = new Vector2(4f, 4f);

	protected Vector2 position;
	protected int lastFingerId = -1;
	protected Vector2 lastTouchPos;
	protected Vector2 touchDelta;
	CrossPlatformInput.VirtualAxis horizontalAxis, verticalAxis;

	protected virtual void Update()
	{
		Rect rect = guiTexture.screenRect;
		foreach (Touch touch in Input.touches) ForEachTouch(touch, touch.position - new Vector2(rect.x, rect.y));
		if (lastFingerId == -1) ZeroWhenUnused();
		Feed(ref horizontalAxis, horizontalAxisName, position.x);
		Feed(ref verticalAxis, verticalAxisName, position.y);
	}

	static void Feed(ref CrossPlatformInput.VirtualAxis axis, string name, float value)
	{
		if (axis == null || !axis.registered) axis = new CrossPlatformInput.VirtualAxis(name);
		axis.Update(value);
	}

	/// <summary>Takes a finger that begins on this pad as lastFingerId.</summary>
	protected virtual void ForEachTouch(Touch touch, Vector2 guiTouchPos)
	{
		if (lastFingerId == -1 && touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) lastFingerId = touch.fingerId;
	}

	protected virtual void ZeroWhenUnused() { position = Vector2.zero; }

	/// <summary>Lets the finger go; ZeroWhenUnused brings position back.</summary>
	public void ResetJoystick() { lastFingerId = -1; }
}
