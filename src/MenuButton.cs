/*
 * Scales a GUITexture and/or GUIText to the screen width and can animate it. Awake records the
 * original inset, font size and offset. It then computes rel as Screen.width / refWidth, clamped
 * to [minMultiply, 2], and rescales from those originals along with start and end. Update can bob
 * the texture up and down (bounce). It can also slide the element from start to end after
 * moveTimeout seconds, fading the texture in. When the slide reaches end it sets inited, which
 * MenuButtonClick waits for before recording its resting size.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{

		public float refWidth = 800f;
		public float minMultiply = 0.5f;
		float maxMultiply = 2f;
		float rel = 1f;
		public float start;
		public float moveTimeout;
		public float end;
		public bool moveIn;
		public bool moveVertical;
		float moveTime = 0f;
		float timeInit;
		bool hasText = false;
		bool hasTexture = false;
		Rect trect;
		Vector2 foff;
		int fsize;
		public bool inited = false;
		public bool bounce = false;
		public float yOriginal=0f;
		/// <summary>
		/// A 0→1→0 sine hump over t in [0,1]; t=0.5 gives 1.
		/// </summary>
		private float BounceFunc (float t)
		{
			return Mathf.Sin(Mathf.Clamp01(t)* Mathf.PI);
		}
		
		void Awake ()
		{
				// The string GetComponent returns a Component, and Unity's Object-to-bool
				// conversion makes this true only when the component exists.
				hasTexture = GetComponent ("GUITexture");
				hasText = GetComponent ("GUIText");
			
				// Sliding elements stay hidden until the slide starts; Update enables them again.
				if (moveIn) {
						if (hasTexture)
								GetComponent<GUITexture>().enabled = false;
						if (hasText)
								GetComponent<GUIText>().enabled = false;
				}
			
				if (hasTexture) 
				{
						trect = guiTexture.pixelInset;
				}

				if (hasText) {
						fsize = guiText.fontSize;
						foff = guiText.pixelOffset;
				}
			
				// Example: width 400 gives rel 0.5; 320 gives 0.4, clamped to 0.5 by default; 2000
				// gives 2.5, clamped to 2. At exactly refWidth nothing is rescaled.
				if (Screen.width != refWidth) {
						rel = Screen.width / refWidth;
						if (rel < minMultiply)
								rel = minMultiply;
						if (rel > maxMultiply)
								rel = maxMultiply;
				
						if (hasTexture)
								guiTextureResize (guiTexture);
				
				
						if (hasText) {
								guiTextResize (guiText);
						}
			
						// start and end are scaled so the slide targets match the scaled inset.
						end *= rel;
						start *= rel;
			
						
				}
				timeInit = Time.time;
				
			// Read after resizing, so the bounce centres on the scaled position; needs a
			// GUITexture.
			if(bounce){
				yOriginal = GetComponent<GUITexture>().pixelInset.y;
			}
		
		}
	
		//fix resize
		private void guiTextureResize (GUITexture tex)
		{
				// Always scales the original inset from Awake, not the current one, rounding to
				// whole pixels.
				tex.pixelInset =
						          new Rect
						          (
								Mathf.Round (trect.x * rel),
								Mathf.Round (trect.y * rel),
								Mathf.Round (trect.width * rel),
								Mathf.Round (trect.height * rel)
						);
		}
	
		private void guiTextResize (GUIText text)
		{
				// The cast truncates: 15 × 0.5 = 7.5 gives font size 7.
				text.fontSize = (int)(fsize * rel);
				text.pixelOffset = new Vector2 (Mathf.Round (foff.x * rel), Mathf.Round (foff.y * rel));
		}

		void Update ()
		{
			if(bounce){
				// (Time.time × 2.5) % 1 repeats every 0.4 s, and yDelta rises 0 to 15 pixels and
				// back, not scaled by rel.
				float yDelta=BounceFunc((Time.time*2.5f) % 1)*15f;
				guiTexture.pixelInset=new Rect(guiTexture.pixelInset.x,yOriginal+yDelta, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
			}
			
			if (moveIn && (Time.time-timeInit) > moveTimeout) {
				float val = Mathfx.Berp(start, end, moveTime);
				
				if (hasTexture) {
						Color c = guiTexture.color;
						c.a = Mathf.Lerp(0, 1, moveTime);
						guiTexture.color = c;
						guiTexture.enabled = true;
		
						if (moveVertical) {
							    guiTexture.pixelInset = new Rect (guiTexture.pixelInset.x, val,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
								
								// The slide ends only when the position equals end exactly.
								if (guiTexture.pixelInset.y == end) {
										moveIn = false;
										inited = true;
								}
						} else {
								guiTexture.pixelInset = new Rect (val, guiTexture.pixelInset.y, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
								if (guiTexture.pixelInset.x == end) {
										moveIn = false;
										inited = true;
								}
						}
				}
				
				if (hasText) {
						guiText.enabled = true;

						if (moveVertical) {
								guiText.pixelOffset = new Vector2 (guiText.pixelOffset.x, val);
								if (guiText.pixelOffset.y == end) {
										moveIn = false;
										inited=true;
								}
						} else {
								guiText.pixelOffset = new Vector2 (val, guiText.pixelOffset.y);
								if (guiText.pixelOffset.x == end) {
										moveIn = false;
										inited=true;
								}
						}
				}
				
				// moveTime advances 1.5 per second, so it reaches 1 about 0.67 s after the slide
				// starts.
				moveTime += Time.deltaTime * 1.5f;
				
		}
	}
}
