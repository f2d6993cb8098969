/*
 * Plays the explosion sound on enable if sound effects are on. ResetShip2 awards 20 points, counts
 * the kill in both tallies, and hides the ship and then this explosion object.
 */
using UnityEngine;

public class Ship2ExplossionDeactivate : MonoBehaviour {

	public GameObject Ship2;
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
	
	public void ResetShip2()
	{
		GameInformation.InfoControl.Score += 20;	
		GameInformation.InfoControl.EnemiesKilled ++;
		GameInformation.InfoControl.Total_EnemiesKilled ++;
		Ship2.SetActive(false);
		gameObject.SetActive(false);
	} 
}
