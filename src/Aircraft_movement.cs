/*
 * Drives one enemy aircraft. On enable it restores its sprite, health and position from _Parent
 * and records itself in Communication. Each frame it descends until level with the helicopter's
 * starting height, then moves along its negative x axis. Trigger contacts lower its health; at
 * zero it hides the sprite, shows coins, plays the explosion and lets Aircraft_Controller time the
 * next aircraft. Reset_Aircraft scores it and deactivates it.
 */
using UnityEngine;

public class Aircraft_movement : MonoBehaviour {

	public GameObject Coins,_Parent;
	public float AircraftThrust,TurningPoint;
	public float Total_Enemy_Health;
	public GameObject HealthBar;
	private bool HeliDetected = false;
	private GameObject heli;
	private Animator explossion_anim;
	private Vector2 movement;

	AudioSource aircraft_src,exp_src;
	bool engine_sound = false, exp_sound = false;

	void OnEnable () {

		exp_src = transform.GetChild (1).GetComponent <AudioSource > ();
		aircraft_src = GetComponent <AudioSource > ();
		if (MenuButtonFuntion.Sound_Effects == true) {
			aircraft_src.Play ();
			engine_sound = true;
			exp_sound = true;
		}else{
			aircraft_src.Pause ();
			engine_sound = false;
			exp_sound = false;
		}
		exp_src.Pause ();


		GetComponent<SpriteRenderer> ().enabled = true;
		transform.GetChild(0).gameObject.SetActive (true);

		Total_Enemy_Health = GameInformation.InfoControl.AirCraft_Health;
		Coins.SetActive (false);
		transform.position = _Parent.transform.position;
		explossion_anim =	GetComponent<Animator> ();
		explossion_anim.SetBool ("active", false);

		heli = GameObject.FindGameObjectWithTag ("Helicopter");
		// TurningPoint is the helicopter's height at enable. Above it the aircraft moves down at
		// 20 units per second; below it, it moves horizontally.
		TurningPoint = heli.transform.position.y;
		Communication.Aircraft = true;
		Communication.Aircraft_tp = gameObject;
	}
	
	void Update () {


		if (Communication.pause == false && MenuButtonFuntion.Sound_Effects == true) {
			// engine_sound is true when a Play is owed. OnEnable plays the engine and sets the
			// flag, so the first unpaused frame plays again and clears it. A pause then pauses the
			// source and sets the flag back.
			if (engine_sound == true) {

				aircraft_src.Play ();
				engine_sound = false;
			}
			
		} else {
				if (engine_sound == false) {
					
								aircraft_src.Pause ();
								engine_sound = true;
			}
		}


		// AircraftThrust is overwritten here every frame before it is used. Pausing zeroes it and
		// freezes the animator.
		if (Communication.pause) {
			explossion_anim.speed = 0;
			AircraftThrust = 0;
		} else {
			explossion_anim.speed = 1;
			AircraftThrust = -1;
		}
		//If outside Camera Frustum : Deactivate self
		if(transform.position.x < Camera.main.transform.position.x-20 || transform.position.y > Camera.main.transform.position.y+20){
			transform.gameObject.SetActive (false);
			Aircraft_Controller.Activate_timer = true;
			transform.parent = _Parent.transform;
		}
		//If outside Camera Frustum : Deactivate self
		if(transform.position.y < Camera.main.transform.position.y-10 || transform.position.x > Camera.main.transform.position.x+10){
			transform.gameObject.SetActive (false);
			Aircraft_Controller.Activate_timer = true;
			transform.parent = _Parent.transform;
		}
		if (transform.position.y < TurningPoint) {		
			transform.Translate (Vector2.right * Time.deltaTime *AircraftThrust*2);
			HeliDetected = false;
		} 

		if (transform.position.y > TurningPoint){
			HeliDetected = true;
			var pos = (Vector2)transform.position;
			var target = (Vector2)heli.transform.position;
			movement = target - pos;
		}
		if (HeliDetected && !Communication.pause) {
			movement.Normalize();
			transform.Translate(Vector2.up * Time.deltaTime * -20);				
		}

		
		//Parameters based on Health
		if (Total_Enemy_Health == GameInformation.InfoControl.AirCraft_Health) {
			//Set Color : Green
			var sprite = HealthBar.GetComponent<SpriteRenderer> ();
			sprite.color = new Color (0, 1, 0, 1);
		}	
		// The last matching check wins. With AirCraft_Health 100 the bar is green at 100, yellow
		// below 50 and red below 10.
		if (Total_Enemy_Health < GameInformation.InfoControl.AirCraft_Health / 2) {
			//Set Color : Yellow
			var sprite = HealthBar.GetComponent<SpriteRenderer> ();
			sprite.color = new Color (1, 0.92f, 0.016f, 1);
		}			
		if (Total_Enemy_Health < 10) {
			//Set Color : Red
				
				
			var sprite = HealthBar.GetComponent<SpriteRenderer> ();
			sprite.color = new Color (1, 0, 0, 1);
		}
		if (Total_Enemy_Health == 0 || Total_Enemy_Health < 0) {
			//Activate Aircraft explossion

			Coins.SetActive(true);
			Aircraft_Controller.Activate_timer = true;
			AircraftThrust = 0;
			GetComponent<SpriteRenderer> ().enabled = false;
			explossion_anim.SetBool ("active", true);
				
				// exp_sound is set on enable when sound is on, so the explosion plays once per
				// death. A pause stops it, and unpausing plays it again.
				if (Communication.pause == false && MenuButtonFuntion.Sound_Effects == true) {
						if (exp_sound == true) {
							exp_src.Play ();
							exp_sound = false;
					}
				} else {
					if (exp_sound == false) {
						exp_src.Pause ();
						exp_sound = true;
					}
				}
				Communication.Aircraft = false;
				transform.GetChild(0).gameObject.SetActive(false);



		}
	}
	//Override the Collision Function
	void OnTriggerEnter2D(Collider2D other) {
		// Damage is fixed here: a bullet takes 5, a HeliBomb 20, and bomb3 or a helicopter contact
		// empties health. Contacts are ignored once health is zero or below.
		if ( Total_Enemy_Health > 0 )	{
			if ( other.collider2D.tag == "HeliBullet" )		{
				Total_Enemy_Health -= 5.0f;
			}
			if ( other.collider2D.tag == "HeliBomb" )	{

				Total_Enemy_Health -= 20.0f;
			}
			if ( other.collider2D.tag == "bomb3" )		{

				Total_Enemy_Health = 0;
			}
			if ( other.collider2D.tag == "Helicopter" )		{
				
				Total_Enemy_Health = 0;
			}
		}
	}	
	//Called by Event when animation Frame Changes
	public void Reset_Aircraft(){
		//Increment Score
		GameInformation.InfoControl.Score += 10;

		GameInformation.InfoControl.EnemiesKilled +=1;
		GameInformation.InfoControl.Total_EnemiesKilled += 1;

		explossion_anim.SetBool ("active",false);
		//Deactivate
		this.gameObject.SetActive (false);
		
	}
	public void stopFireAnim(){
		explossion_anim.SetBool ("fire", false);
	}
}
