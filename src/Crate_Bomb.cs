/*
 * When the helicopter touches this crate, it grants two Missile3 shots, sets the drop-missile
 * effect and its icon, restarts the crate timer with a 20 to 29 second wait, plays the crate sound
 * and hides the crate's parent.
 */
using UnityEngine;

public class Crate_Bomb : MonoBehaviour {
	
	private GameObject _Parent;
	public static bool Drop_Missiles_Effect = false;
	
	void OnTriggerEnter2D (Collider2D other){
		
		if(other.collider2D.tag == "Helicopter"){
			Drop_Missiles_Effect = true;
			GameInformation.InfoControl.Missile3_Count += 2;
			UI_dropbomb_Icon.heli_dropbomb = true;
			Crate_Controller.Activate_timer = true;
			Crate_Controller _controler = GameObject.Find("CrateController").GetComponent<Crate_Controller>();
			_controler.crate_timer = Random.Range(20, 30);
			_controler.CrateSound();
			transform.parent.gameObject.SetActive(false);
		}
	}
}
