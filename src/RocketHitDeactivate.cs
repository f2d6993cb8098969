/*
 * Plays or pauses this hit effect's sound to match the sound setting. It finds the parent's
 * Louncher_RocketMovement so Reset_LouncherRocket can send that rocket back to its pack.
 */
using UnityEngine;

public class RocketHitDeactivate : MonoBehaviour {
	//used to reset the rocket on it's animation end
	private Louncher_RocketMovement reset;
	private AudioSource _src;
	void OnEnable()
	{
		_src = GetComponent<AudioSource>();
		if(MenuButtonFuntion.Sound_Effects == false){
			_src.Pause();
		}
		else{
			_src.Play();
		}
		reset = transform.parent.transform.gameObject.GetComponent<Louncher_RocketMovement>();
	}

	public void Reset_LouncherRocket(){
		reset.Reset_Rocket();
	}
}
