/*
 * Moves an object along its local up axis, starting from the scene object named
 * SoldierBlueRocket_Position. The speed is restored on each enable. On colliding with a Helicopter
 * or ground collider, the object stops and shows its hit animation.
 */
using UnityEngine;

public class SoldierBlue_movement : MonoBehaviour {

		public float SoldierBlue_Speed;
		public float newSoldierBlue_Speed;
		public GameObject SoldierBlue1Rocket_Position;
		public GameObject HitAnimation;
		// Use this for initialization
		void OnEnable () {
			SoldierBlue_Speed = newSoldierBlue_Speed;
			// Needs an active object with exactly this name in the scene on every enable.
			SoldierBlue1Rocket_Position = GameObject.Find("SoldierBlueRocket_Position");
			transform.position = SoldierBlue1Rocket_Position.transform.position;
			transform.rotation = SoldierBlue1Rocket_Position.transform.rotation;
			HitAnimation.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (0,Time.deltaTime * SoldierBlue_Speed,0);
	}
			void OnCollisionEnter2D (Collision2D other){
				
				if(other.collider.tag == "Helicopter"){
						SoldierBlue_Speed = 0;
					  HitAnimation.SetActive(true);
				}
				
				if(other.collider.tag == "ground"){
						SoldierBlue_Speed = 0;
					  HitAnimation.SetActive(true);
				}
				
		}
}
