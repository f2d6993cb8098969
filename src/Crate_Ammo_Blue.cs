/*
 * When the helicopter touches this crate, it grants five Missile2 shots, sets the simple-missile
 * effect and its icon, restarts the crate timer with a 20 to 29 second wait, plays the crate sound
 * and hides the crate's parent.
 */
using UnityEngine;

public class Crate_Ammo_Blue : MonoBehaviour {
	
	private GameObject _Parent;
	public static bool Simple_Missiles_Effect = false;
	
	void OnTriggerEnter2D (Collider2D other){
		
		if(other.collider2D.tag == "Helicopter"){
			Simple_Missiles_Effect = true;
			GameInformation.InfoControl.Missile2_Count += 5;
			UI_Bomb2_icon.heli_Bomb2 = true;
			Crate_Controller.Activate_timer = true;
			Crate_Controller _controler = GameObject.Find("CrateController").GetComponent<Crate_Controller>();
			_controler.crate_timer = Random.Range(20, 30);
			_controler.CrateSound();
			transform.parent.gameObject.SetActive(false);
		}
	}
}
