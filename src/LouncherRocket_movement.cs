/*
 * Fires one launcher rocket: when enabled, it snaps to the scene object "Louncher_Rocket_Pos" and
 * sets its climb limit 1.5 units below the "Helicopter" object's height. Update climbs it until it
 * passes that height, then raises a one-time flag. FixedUpdate then turns it and flies it at
 * double speed. A hit on the Helicopter or ground stops it and shows HitAnimation.
 */
using UnityEngine;

public class LouncherRocket_movement : MonoBehaviour {
	
	public float LouncherRocket_Speed;
	public GameObject LauncherRocket_Position;
	public GameObject HitAnimation;
	private float turnSpeed = 5f;
	public float  TurningPoint;
	private Vector2 movement;
	private bool HeliDetected;
	private bool IsAtTurningPoint;
	private GameObject Heli;
	
	void OnEnable(){
		LouncherRocket_Speed = 4f;
		HeliDetected = false;
		IsAtTurningPoint = false;
		LauncherRocket_Position =  GameObject.Find ("Louncher_Rocket_Pos");
		transform.position = LauncherRocket_Position.transform.position;
		transform.rotation = LauncherRocket_Position.transform.rotation;
		HitAnimation.SetActive (false);
		Heli = GameObject.Find ("Helicopter");
		// Example: with the helicopter at y = 3, TurningPoint is 1.5, so the rocket climbs until
		// its y goes past 1.5.
		TurningPoint = Heli.transform.position.y  - 1.5f;
	}
	
	void Update () {
		//rocket will move until it reaches it's turning point
		if(transform.position.y < TurningPoint){
			transform.Translate(0,(LouncherRocket_Speed * Time.deltaTime),0);
		}
		//when it reached it's turning point
		//the helicopter position is then saved
		//which then allows the chasing mechanic
		if(transform.position.y > TurningPoint && IsAtTurningPoint == false){
			HeliDetected = true;
			IsAtTurningPoint = true;
			Vector2 m_pos = transform.position;
			Vector2 t_pos = Heli.transform.position;
			movement = t_pos-m_pos;
			
		}
	}
	void FixedUpdate(){
		if(HeliDetected == true){
			movement.Normalize();
			// Eases toward a fixed z angle of 90 degrees. With a 0.02 s physics step, 5 × 0.02
			// closes a tenth of the remaining angle each step.
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,90),turnSpeed * Time.deltaTime);
			transform.Translate(0,(LouncherRocket_Speed*2) * Time.deltaTime,0);
			
		}
	}
	
	void OnCollisionEnter2D(Collision2D other){
		if(other.collider.tag == "Helicopter"){
			// Both Update and FixedUpdate multiply by this speed, so zero stops all movement.
			LouncherRocket_Speed = 0;
			HitAnimation.SetActive (true); 
		}
		if(other.collider.tag == "ground"){
			LouncherRocket_Speed = 0;
			HitAnimation.SetActive (true); 
		}
	}
	
}
