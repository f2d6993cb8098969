/*
 * Plays the explosion sound on enable only when sound effects are on. reset_AirGun adds 10 score
 * and one to both kill counters, then hides the gun and itself.
 */
using UnityEngine;

public class AirGun_Explossion : MonoBehaviour {

	public GameObject AirGun;
	AudioSource _src;

	void OnEnable(){
		_src = GetComponent <AudioSource> ();
		if (MenuButtonFuntion.Sound_Effects == true)
			_src.Play ();
		else
			_src.Pause ();

	}

	//Called by Event when animation Frame Changes	
	public void reset_AirGun(){
		//Increment Score
		GameInformation.InfoControl.Score += 10;

		GameInformation.InfoControl.EnemiesKilled += 1;
		GameInformation.InfoControl.Total_EnemiesKilled += 1;

		AirGun.SetActive (false);
		//Deactivate
		this.gameObject.SetActive (false);



	}
}
