using UnityEngine;

public class Ship1ExplossionDeactivate : MonoBehaviour {
	
	public GameObject Ship1Body;
	private AudioSource _src;
	void OnEnable(){
		_src = GetComponent<AudioSource>();
		if(MenuButtonFuntion.Sound_Effects == true){
			_src.Play();
		}
		else{
			_src.Pause();
		}
	}

	/// <summary>
	/// Meant to be called at the end of the explosion animation; each call adds 10 score and one
	/// kill to both counters.
	/// </summary>
	public void ResetShip1(){
		//adds to the number of enemy killed and how much score it's earned.
		GameInformation.InfoControl.Score += 10;
		GameInformation.InfoControl.EnemiesKilled ++;
		GameInformation.InfoControl.Total_EnemiesKilled ++;
		// Hides the ship body and then this explosion object.
		Ship1Body.SetActive(false);
		gameObject.SetActive (false);
	}
}
