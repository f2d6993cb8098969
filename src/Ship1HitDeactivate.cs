using UnityEngine;

/// <summary>
/// Sits on a hit animation child whose parent carries Ship_RocketMovement.
/// </summary>
public class Ship1HitDeactivate : MonoBehaviour {
	//used to reset the rocket on it's animation end
	private Ship_RocketMovement _reset;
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
		// Resolved on every enable, so this must stay a direct child of the rocket.
		_reset = transform.parent.transform.gameObject.GetComponent<Ship_RocketMovement>();
	}
	
	public void Reset_Ship1Rocket(){
		_reset.Reset_Ship1Rockets();
	}
}
