/*
 * Switches between on-screen joysticks and touch buttons according to the saved "ControlCurrent"
 * preference. In button mode it turns each frame's touches into values on three virtual axes and
 * swaps button textures to show which buttons are pressed. Start finds the three container objects
 * and then calls initControls. Update does nothing until initControls has chosen button mode and
 * set inited.
 */
using UnityEngine;

public class SelectControlType : MonoBehaviour {

	protected CrossPlatformInput.VirtualAxis          moveAxis, jumpAxis, fireAxis;

	private GUITexture moveLeft, moveRight, fireLeft, fireRight, jump;

	private bool boolFireLeft = false, boolFireRight = false;

	private GameObject leftJ, rightJ, buttons;
	private bool inited;
	public Texture bLeft, bLeftActive, bRight, bRightActive, bFireLeft, bFireActiveLeft, bFireRight, bFireActiveRight, bJump, bJumpActive;

	public bool controlWithButtons = true;

	/// <summary>
	/// A stored value of 2 selects joysticks. Any other value selects buttons, including a missing
	/// key, which GetInt reads as 0. This relies on Start having already found leftJ, rightJ and
	/// buttons.
	/// </summary>
	public void initControls() {
		 if(PlayerPrefs.GetInt ("ControlCurrent") == 2) {
			leftJ.SetActive (true);
			rightJ.SetActive (true);
			buttons.SetActive (false);
			inited = false;
			controlWithButtons = false;
		} else {
			inited = true;
			leftJ.SetActive (false);
			rightJ.SetActive (false);
			buttons.SetActive (true);

			// GameObject.Find returns only active objects, so these lookups must come after
			// buttons.SetActive(true).
			moveLeft = GameObject.Find ("btnMoveLeft").guiTexture;
			moveRight = GameObject.Find ("btnMoveRight").guiTexture;
			fireLeft = GameObject.Find ("btnFireLeft").guiTexture;
			fireRight = GameObject.Find ("btnFireRight").guiTexture;
			jump = GameObject.Find ("btnJump").guiTexture;

			moveAxis = new CrossPlatformInput.VirtualAxis("Horizontal");
			jumpAxis = new CrossPlatformInput.VirtualAxis("Vertical");
			fireAxis = new CrossPlatformInput.VirtualAxis("Mouse X");
			controlWithButtons = true;
		}
	}

	void Start () {

		leftJ = GameObject.Find ("LeftJoystick");
		rightJ = GameObject.Find ("RightJoystick");
		buttons = GameObject.Find ("Buttons");
		initControls ();
	}

	/// <summary>
	/// Time of the most recent fire touch. The chosen fire direction stays latched until 1.6
	/// seconds after it.
	/// </summary>
	float lastTimeFire = 0;

	void Update () {

		if (inited) {
			bool leftBool = false, rightBool = false, jumpBool = false;
			// Each touch counts only for the first button it hits, in this order. If separate
			// touches hit both move buttons, left wins below.
			for(int i= 0; i < Input.touches.Length; i++) {
				if (moveLeft.HitTest(Input.GetTouch(i).position)) {
					
					leftBool = true;
				} else if(moveRight.HitTest(Input.GetTouch(i).position)) {
					rightBool = true;
					
				} else if(fireLeft.HitTest(Input.GetTouch(i).position)) {
					
					boolFireLeft = true;
					boolFireRight = false;
					lastTimeFire = Time.time;
				} else if(fireRight.HitTest(Input.GetTouch(i).position)) {
					
					boolFireRight = true;
					boolFireLeft = false;
					lastTimeFire = Time.time;
				}  else if(jump.HitTest(Input.GetTouch(i).position)) {
					jumpBool = true;
				}
			}
			
			if (leftBool) {
				
				moveAxis.Update(-1);
				if(moveLeft.texture != bLeftActive) moveLeft.texture = bLeftActive;
				if(moveRight.texture != bRight) moveRight.texture = bRight;
			} else if(rightBool) {
				moveAxis.Update(1);
				if(moveLeft.texture != bLeft) moveLeft.texture = bLeft;
				if(moveRight.texture != bRightActive) moveRight.texture = bRightActive;
				
			} else {
				if(moveLeft.texture != bLeft) moveLeft.texture = bLeft;
				if(moveRight.texture != bRight) moveRight.texture = bRight;
				moveAxis.Update(0);
			}
			
			// For example, a fire touch at Time.time 10.0 holds the fire axis at -1 or 1 until
			// time passes 11.6. Then the axis and both flags reset.
			if(Time.time - lastTimeFire > 1.6f) {
				fireAxis.Update(0);
				boolFireLeft = false;
				boolFireRight = false;
				if(fireLeft.texture != bFireLeft) fireLeft.texture = bFireLeft;
				if(fireRight.texture != bFireRight) fireRight.texture = bFireRight;
			} else {
				if(boolFireLeft) {
					fireAxis.Update(-1);
					// Both fire textures are swapped together, and only when the active texture is
					// not already shown.
					if(fireLeft.texture != bFireActiveLeft) { 
						fireRight.texture = bFireRight;
						fireLeft.texture = bFireActiveLeft;
					}
				} else if(boolFireRight) {
					fireAxis.Update(1);
					if(fireRight.texture != bFireActiveRight) {
						fireRight.texture = bFireActiveRight;
						fireLeft.texture = bFireLeft;
					}
				}
			}
			
			if(jumpBool) {
				
				jumpAxis.Update(1);
				if(jump.texture != bJumpActive) jump.texture = bJumpActive;
				
			} else {
				jumpAxis.Update(0);
				if(jump.texture != bJump) jump.texture = bJump;
			}
		}
		
	}
}
