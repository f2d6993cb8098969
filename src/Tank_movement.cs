/*
 * Moves an object along its local up axis from the scene object named TankRocket_Pos, at a speed
 * restored on each enable. On colliding with a Helicopter or ground collider, it stops and shows
 * its hit animation.
 */
using UnityEngine;

public class Tank_movement : MonoBehaviour {

		public float Tank_Speed;
		public float newTank_Speed;
		public GameObject Tank1Rocket_Position;
		public GameObject HitAnimation;
	
		// Use this for initialization
		void OnEnable () {
			Tank_Speed = newTank_Speed;
			Tank1Rocket_Position = GameObject.Find("TankRocket_Pos");
			transform.position = Tank1Rocket_Position.transform.position;
			transform.rotation = Tank1Rocket_Position.transform.rotation;
			HitAnimation.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (0,Time.deltaTime * Tank_Speed,0);
	}
			void OnCollisionEnter2D (Collision2D other){
				
				if(other.collider.tag == "Helicopter"){
						Tank_Speed = 0;
					  HitAnimation.SetActive(true);
				}
				
				if(other.collider.tag == "ground"){
						Tank_Speed = 0;
					  HitAnimation.SetActive(true);
				}
				
		}
}
