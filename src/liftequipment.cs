/*
 * Each press of key flips the target rotation by angelFB degrees about the left axis or back, and
 * every frame eases toward it.
 */
using UnityEngine;

public class liftequipment : MonoBehaviour
{		
		public KeyCode key;
		public float angelFB;
		Quaternion tRotation; 
		float smooth = 0.3f;
		bool atRest = true;
		void Start () {
			tRotation = transform.localRotation;	
		}

		void Update ()
		{
			
				if (Input.GetKeyDown (key) && (atRest == true)) {
						tRotation *= Quaternion.AngleAxis (angelFB, Vector3.left);	
						atRest = false;
				} else if (Input.GetKeyDown (key) && (atRest == false)) {
						tRotation *= Quaternion.AngleAxis (-angelFB, Vector3.left);
						atRest = true;
				}
				// The Lerp fraction is 10 × 0.3 × deltaTime, about 0.05 at 60 fps, so each frame
				// covers about a twentieth of the remaining turn.
				transform.localRotation = Quaternion.Lerp (transform.localRotation, tRotation, 10 * smooth * Time.deltaTime);
						
		}
}
