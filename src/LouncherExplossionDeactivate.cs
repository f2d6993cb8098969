/*
 * Plays the explosion sound on enable only when sound effects are on. ResetLouncher adds 20 score
 * and one to both kill counters, then hides the launcher and itself.
 */
using UnityEngine;

public class LouncherExplossionDeactivate : MonoBehaviour {

	public GameObject Louncher;
	AudioSource _src;
	void OnEnable(){
		_src = GetComponent <AudioSource> ();

		if (MenuButtonFuntion.Sound_Effects == true)
				_src.Play ();
		else
			_src.Pause ();

	}

	//Called by Event when animation Frame Changes
	public void ResetLouncher(){
		
		//Increment Score
		GameInformation.InfoControl.Score += 20;

		GameInformation.InfoControl.EnemiesKilled +=1;
		GameInformation.InfoControl.Total_EnemiesKilled += 1;


		Louncher.SetActive (false);
		//Deactivate
		this.gameObject.SetActive (false);
		
	}
}
