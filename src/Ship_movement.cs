/*
 * When enabled, snaps to the scene object "Ship1_Rocket_Pos" with speed 5 and hides HitAnimation.
 * Update moves it along its local up axis every frame, with no pause check. A Helicopter or ground
 * collision stops it and shows the hit object.
 */
using UnityEngine;

public class Ship_movement : MonoBehaviour {
	
	public float Ship_Speed;
	public GameObject Ship1RocketPosition;
	public GameObject HitAnimation;

	void OnEnable(){
		Ship_Speed = 5f;
		Ship1RocketPosition =  GameObject.Find ("Ship1_Rocket_Pos");
		gameObject.transform.position = Ship1RocketPosition.transform.position;
		gameObject.transform.rotation = Ship1RocketPosition.transform.rotation;
		HitAnimation.SetActive (false);
	}
	
	void Update () {
		transform.Translate(0,Time.deltaTime*Ship_Speed,0);
	}
	
	void OnCollisionEnter2D(Collision2D other){
		if(other.collider.tag == "Helicopter"){
			Ship_Speed = 0;
			HitAnimation.SetActive (true); 
		}
		if(other.collider.tag == "ground"){
			Ship_Speed = 0;
			HitAnimation.SetActive (true); 
		}
	}
}
