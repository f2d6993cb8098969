/*
 * Plays the blue soldier's explosion sound on enable if sound effects are on. ResetSoldierBlue
 * adds 5 points, counts the kill in both tallies, and hides the soldier and then this object.
 */
using UnityEngine;

public class SoldierBlueExplossionDeactivate : MonoBehaviour {

	public GameObject SoldierBlue;
	AudioSource _src;
	
	void OnEnable() 
	{	
		_src = GetComponent<AudioSource>();
		if (MenuButtonFuntion.Sound_Effects)
		{
			_src.Play();
		}
		else
		{
			_src.Pause();
		}
	}
	
	public void ResetSoldierBlue()
	{
		GameInformation.InfoControl.Score += 5;	
		GameInformation.InfoControl.EnemiesKilled ++;
		GameInformation.InfoControl.Total_EnemiesKilled ++;
		SoldierBlue.SetActive(false);
		gameObject.SetActive(false);
	} 	
}
