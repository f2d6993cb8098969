/*
 * Drives one pooled rocket. On enable it resets speed, sprite and sound, and snaps to the first
 * child of its launcher. Each frame it flies along its local up axis, and it goes back to the
 * launcher's pool once it leaves a box around the camera.
 */
using UnityEngine;

public class SoldierBlue_RocketMovement : MonoBehaviour {
	
		public float RocketSpeed;
		public float newRocketSpeed;
		public GameObject HitAnimation;
		public GameObject _Parent;
		private SoldierBlue_RocketController controller;
		private AudioSource _src;
		private SpriteRenderer sprt_rndr;
		// Use this for initialization
		void OnEnable () {
		
			sprt_rndr = transform.GetChild(0).GetComponent<SpriteRenderer>();
			sprt_rndr.enabled = true;
			_src = GetComponent<AudioSource>();
			if(!MenuButtonFuntion.Sound_Effects)
			{
					_src.Pause();
			}
			else{
					_src.Play();	
			}
			RocketSpeed = newRocketSpeed;
			transform.position = _Parent.transform.GetChild(0).position;
			transform.rotation = _Parent.transform.GetChild(0).rotation;
		 	controller = _Parent.GetComponent<SoldierBlue_RocketController>();		
			HitAnimation.SetActive(false);	
		}
		
		// Update is called once per frame
		void Update () {
		
				// The box reaches 10 units left of and above the camera, and 8 units below and
				// right of it. For example, with the camera at x = 0, a rocket at x = 8.5 is
				// pooled.
				if (transform.position.x < Camera.main.transform.position.x - 10||transform.position.y > Camera.main.transform.position.y + 10) {
						controller.Set_Rocket(gameObject);
				}
			
			else if (transform.position.y < Camera.main.transform.position.y - 8 ||transform.position.x > Camera.main.transform.position.x + 8) {
						controller.Set_Rocket(gameObject);
				}
		
		
				transform.Translate (0,Time.deltaTime * RocketSpeed,0);
				
		}
		
		/// <summary>
		/// Hitting a Helicopter or ground trigger stops the rocket, hides its sprite and shows the
		/// hit animation.
		/// </summary>
		void OnTriggerEnter2D (Collider2D other){
			if(other.collider2D.tag == "Helicopter" || other.collider2D.tag == "ground")
			{
					RocketSpeed = 0;
					sprt_rndr.enabled = false;
					// Unparenting stops the rocket from following its launcher's movement while
					// the hit animation plays.
					transform.parent = null;
					HitAnimation.SetActive(true);
			}
		}
		
		public void Reset_SB()
		{
				controller.Set_Rocket(gameObject);
		}
}
