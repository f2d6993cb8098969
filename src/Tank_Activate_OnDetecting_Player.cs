/*
 * Wakes a tank once it comes within 7 units to the right of the camera. While unpaused, it runs
 * the Activate animation and enables the launcher child, and it freezes the animator while paused.
 * Whenever the tank is more than 8 units from the camera in x, both are switched off.
 */
using UnityEngine;

public class Tank_Activate_OnDetecting_Player : MonoBehaviour {

		public bool HeliDetected;
		private TankRocketController controller;
		private Animator anim;
		private bool Rockets_Active;
	void OnEnable () {
		controller = transform.GetChild(0).GetComponent<TankRocketController>();
		anim = GetComponent<Animator>();
		Rockets_Active = false;
	}
	
	void Update () {
	
		if(!HeliDetected){
			if(transform.position.x < Camera.main.transform.position.x+7){
				HeliDetected = true;
				}
		}
		if(HeliDetected && !Communication.pause){
				anim.speed = 1;
				anim.SetBool("Activate",true);
			if(!Rockets_Active){
				Rockets_Active = true;
			}
			transform.GetChild(0).gameObject.SetActive(true);
		}else if(Communication.pause){
			anim.speed = 0;
		}
		
		if(transform.position.x < Camera.main.transform.position.x - 8|| transform.position.x > Camera.main.transform.position.x + 8){
				anim.SetBool("Activate",false);
				transform.GetChild(0).gameObject.SetActive(false);
		}
	}
		/// <summary>
		/// Launches only after activation since the last enable, because OnEnable clears
		/// Rockets_Active.
		/// </summary>
		public void Fire(){
				if(Rockets_Active)
				{
						anim.SetBool("flame",true);
				   controller.Get_Rocket();
				}
		}
		public void Deactivate_Flame(){
				anim.SetBool("flame",false);	
		}
}
