using UnityEngine;

/// <summary>
/// Eases each layer toward its start position offset by the camera's movement, scaled per axis.
/// </summary>
public class BackgroundParallax : MonoBehaviour {
	

		public float parallaxX = 0.6f;
		public float parallaxY = 0.4f;
		
		public Transform[] backgrounds; // array (list) of all the back- and foregrounds to be parallaxed
		public float smoothing; // how smooth the parallax is going to be. Make sure to set this above 0
		private Vector3[] startPositions;
		private Transform cam;
		private Vector3 previousCamPos;
		
		void Awake () {
			// set up the camera reference
			cam = Camera.main.transform;		
			
			startPositions = new Vector3[backgrounds.Length];
			for ( int i = 0; i < backgrounds.Length; i++ ) {
					// Start positions are kept so the offset is applied to them, never piled up
					// frame on frame.
					startPositions[i] = backgrounds[i].position;
			}
		}
		
		
		void Start () 
		{
			// the 'previous frame' had the current frame's camera position
			previousCamPos = cam.position;
		}
		
		/// <summary>
		/// previousCamPos is set only in Start, so offsets are from the camera's start: 10 units
		/// right with parallaxX 0.6 puts the target 6 units right.
		/// </summary>
		void Update () 
		{
			// Calculate parallax X
			float parallaxOffsetX = ( cam.position.x - previousCamPos.x ) * parallaxX;
			float parallaxOffsetY = ( cam.position.y - previousCamPos.y ) * parallaxY;

				for ( int i = 0; i < backgrounds.Length; i++ ) {
					float parallaxXFinal = startPositions[i].x + parallaxOffsetX;
					float parallaxYFinal = startPositions[i].y + parallaxOffsetY;
					Vector3 backgroundTargetPos = new Vector3(parallaxXFinal, parallaxYFinal, backgrounds[i].position.z);
					// A smoothing of zero keeps layers still; Lerp clamps, so a factor of 1 or
					// more snaps them.
					backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
				}
		}
	}
