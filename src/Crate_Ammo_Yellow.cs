/*
 * When the helicopter touches this crate, it grants three Missile shots, sets the guided-missile
 * effect and its icon, restarts the crate timer with a 20 to 29 second wait, plays the crate sound
 * and hides the crate's parent.
 */
using UnityEngine;

public class Crate_Ammo_Yellow : MonoBehaviour {
	
	public static bool Guided_Missiles_Effect = false;

	void OnTriggerEnter2D (Collider2D other){
		
		if(other.collider2D.tag == "Helicopter"){
			Guided_Missiles_Effect = true;
			GameInformation.InfoControl.Missile_Count += 3;
			UI_Bomb_icon.heli_Bomb = true;
			Crate_Controller.Activate_timer = true;
			Crate_Controller _controler = GameObject.Find("CrateController").GetComponent<Crate_Controller>();
			_controler.crate_timer = Random.Range(20, 30);
			_controler.CrateSound();
			transform.parent.gameObject.SetActive(false);
		}
	}
}
