/*
 * Flies one tank rocket. While unpaused, it climbs until it passes y 0.5, then turns to point
 * downward and keeps moving forward. A Helicopter or ground trigger stops it, and leaving a box
 * around the camera or calling Reset_tankRocket returns it to the pool.
 */
using UnityEngine;

public class TankRocketMovement : MonoBehaviour {
	
		public float RocketSpeed;
		public float newRocketSpeed;
		public GameObject HitAnimation;
		public GameObject _Parent;
		private TankRocketController controller;
		private bool up;
		private bool _sound;
		private AudioSource _src;
		private AudioSource _src2;
		private SpriteRenderer spt_rndr;
		// Use this for initialization
		void OnEnable () {
			
		  	_src = GetComponent<AudioSource>();
			_src2 = HitAnimation.GetComponent<AudioSource>();
			if(!MenuButtonFuntion.Sound_Effects)
			{
					_src.Pause();
					// playOnAwake decides whether the hit animation's sound starts when that
					// object is activated on impact.
					_src2.playOnAwake = false;
			}
			else{
					_src.Play();
					_src2.playOnAwake = true;
			}
			_sound = true;
			up = true;
				spt_rndr = GetComponent<SpriteRenderer>();
				spt_rndr.enabled = true;
					RocketSpeed = newRocketSpeed;
					transform.position = _Parent.transform.position;
				transform.rotation = _Parent.transform.rotation;
				controller = _Parent.GetComponent<TankRocketController>();
				HitAnimation.SetActive(false);
	
		}
	
		// Update is called once per frame
		void Update () {
				if(!Communication.pause){
						// Rockets more than 10 units left of or above the camera, or more than 5.5
						// units below or right of it, go back to the pool and under _Parent.
						if(transform.position.x < Camera.main.transform.position.x - 10||transform.position.y > Camera.main.transform.position.y + 10)
						{
								controller.Set_Rocket(gameObject);
								transform.parent = _Parent.transform;
						}
		
		
						else if(transform.position.y < Camera.main.transform.position.y - 5.5f ||transform.position.x > Camera.main.transform.position.x + 5.5f)
						{
								controller.Set_Rocket(gameObject);
								transform.parent = _Parent.transform;
						}
				
				
						if(up)
						{
							transform.Translate(Vector2.up*Time.deltaTime * RocketSpeed);
						}
						else{
							// Slerping by deltaTime each frame eases the rotation toward -180
							// degrees, so the rocket arcs over instead of flipping at once.
							transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,-180),Time.deltaTime);
							transform.Translate(Vector2.up*Time.deltaTime * RocketSpeed);
						}
						
						if(transform.position.y > 0.5f)
					    {
							up = false;
						}
				}
				else if(Communication.pause && !MenuButtonFuntion.Sound_Effects)
				{
						// Audio pauses only when the game is paused with sound effects off. Any
						// unpaused frame takes the first branch, so resuming happens only while
						// paused with sound on.
						if(_sound)
						{
								_src.Pause();
								_src2.Pause();
								_sound = false;
						}
				}
				else if(!_sound)
				{
						_src.Play();
						_src2.Play();
						_sound = true;
				}
		}
		void OnTriggerEnter2D (Collider2D other){
				if(other.collider2D.tag == "Helicopter" || other.collider2D.tag == "ground")
				{
					RocketSpeed = 0;
					spt_rndr.enabled = false;
					HitAnimation.SetActive(true);
				}
				
		}
		
		public void Reset_tankRocket()
		{
				transform.parent = _Parent.transform;
				controller.Set_Rocket(gameObject);
		}
}
