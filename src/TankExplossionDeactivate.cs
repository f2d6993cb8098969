/*
 * Plays the explosion sound on enable when sound effects are on. ResetTank credits 10 points and
 * one kill to the current and total counters, then deactivates both the tank and this object.
 */
using UnityEngine;

public class TankExplossionDeactivate : MonoBehaviour {

		public GameObject Tank;
		private AudioSource _src;
		// Use this for initialization
		void OnEnable () {
		
				_src = GetComponent<AudioSource>();
				if(MenuButtonFuntion.Sound_Effects)
				{
						_src.Play();
				}
				else{
						_src.Pause();
				}
				
		}
		
		public void ResetTank () {
				GameInformation.InfoControl.Score += 10;
				GameInformation.InfoControl.EnemiesKilled += 1;
				GameInformation.InfoControl.Total_EnemiesKilled += 1;
				Tank.SetActive(false);
				gameObject.SetActive(false);
		}
}
