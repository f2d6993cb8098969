using UnityEngine;

public class Ship1_Activate_OnDetecting_Player : MonoBehaviour {
	public bool HeliDetected;
	private Animator anim;
	/// <summary>
	/// Each ship's own flag; its rocket controller reads it.
	/// </summary>
	public bool Rockets_Active;
	void OnEnable(){
		anim = GetComponent<Animator>();
		HeliDetected = false;
		Rockets_Active = false;
	}
	//takes control of the flamer
	//used so it can reset here as the animation does not account for the gameobject being set false
	public void flame_deactivate(){
		anim.SetBool("flame",false);
	}

	void Update(){
		//controls when to activate the ship and stop it
		//activates when helicopter gets near
		//deactivates when helicopter is far away
		if(HeliDetected == false){
			// Detection latches once the ship is within 6 units ahead of the camera.
			if(transform.position.x < Camera.main.transform.position.x + 6 ){
				HeliDetected = true;
			}
		}
		if(HeliDetected == true && Communication.pause == false){
			anim.speed = 1;
			anim.SetBool("Activate",true);
			if(Rockets_Active == false){
				Rockets_Active = true;
			}
		}
		if(Communication.pause == true){
			anim.speed = 0;
			if(Rockets_Active == true){
				Rockets_Active = false;
			}
		}
		// More than 10 units from the camera the ship stops animating and its rocket flag is
		// cleared.
		if(transform.position.x < Camera.main.transform.position.x - 10 || transform.position.x > Camera.main.transform.position.x + 10 ){
			anim.SetBool("Activate",false);
			if(Rockets_Active == true){
				Rockets_Active = false;
			}
		}
	}

}
