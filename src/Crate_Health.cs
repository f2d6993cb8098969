/*
 * When the helicopter touches this crate, it sets the shield flag, restarts the crate timer with a
 * 20 to 29 second wait, plays the crate sound and hides the crate's parent.
 */
using UnityEngine;

public class Crate_Health : MonoBehaviour {

	private GameObject _Parent;
	
	void OnTriggerEnter2D (Collider2D other){
		
		if(other.collider2D.tag == "Helicopter"){
			UI_Armor_Count.heli_Sheild = true;
			Crate_Controller.Activate_timer = true;
			Crate_Controller _controler = GameObject.Find("CrateController").GetComponent<Crate_Controller>();
			_controler.crate_timer = Random.Range(20, 30);
			_controler.CrateSound();
			transform.parent.gameObject.SetActive(false);
		}
	}
}
