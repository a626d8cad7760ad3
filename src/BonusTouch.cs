/*
 * Enlarges a GUITexture button while a finger that began on it is held down, and restores it when
 * that finger lifts or slides off. Start records the original inset, and Update checks all touches
 * each frame.
 */
using UnityEngine;

public class BonusTouch : MonoBehaviour {
		
			float width;
			float height;
			
			float x;
			float y;
	
			/// <summary>
			/// -1 means no finger is tracked; only one finger can press the button at a time.
			/// </summary>
			int finger = -1;
	
	
	// Use this for initialization
	void Start () {
		width = guiTexture.pixelInset.width;
						height = guiTexture.pixelInset.height;
						
						x = guiTexture.pixelInset.x;
						y = guiTexture.pixelInset.y;
	
	}
	
	// Update is called once per frame
	void Update () {
		
					for ( int i = 0; i < Input.touches.Length; i++ ) {

					if (finger == -1) {
						if (Input.GetTouch(i).phase == TouchPhase.Began) {
							if (guiTexture.HitTest(Input.GetTouch(i).position)) {

								// Grows the size by 20% and shifts the corner by half the growth
								// so the button stays centred: a 100x50 inset at (0,0) becomes
								// 120x60 at (-10,-5).
								guiTexture.pixelInset = new Rect(x-width*0.2f/2,y-height*0.2f/2,width*1.2f,height*1.2f);
								finger = Input.GetTouch(i).fingerId;
							}
						}
					}




						if (Input.GetTouch(i).phase == TouchPhase.Ended) {

								if (finger == Input.GetTouch(i).fingerId) {

										guiTexture.pixelInset = new Rect(x,y,width,height);
										finger = -1;
								}
						}
						
						if (Input.GetTouch(i).phase == TouchPhase.Moved) {

								if (finger == Input.GetTouch(i).fingerId) {


									
										// Sliding off the button releases it, just as lifting the
										// finger does.
										if (!guiTexture.HitTest(Input.GetTouch(i).position)) {
											guiTexture.pixelInset = new Rect(x,y,width,height);
												finger = -1;
												
										}


								}
						}
						
						
						
			}
	
}
}
