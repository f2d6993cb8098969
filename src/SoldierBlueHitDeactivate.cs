/*
 * Each time it is enabled, plays the hit sound if sound effects are on and caches the parent's
 * SoldierBlue_RocketMovement. Reset_SoldierBlueRocket passes the call on to that component's
 * Reset_SB.
 */
using UnityEngine;

public class SoldierBlueHitDeactivate : MonoBehaviour {

	SoldierBlue_RocketMovement _reset;

	AudioSource _src;

	void OnEnable ()
	{
		_src = GetComponent<AudioSource>();
		
		if (!MenuButtonFuntion.Sound_Effects)
		{
			_src.Pause ();
		}
		else
		{
			_src.Play ();
		}
		
		_reset = transform.parent.transform.gameObject.GetComponent<SoldierBlue_RocketMovement>();
	}
	
	public void Reset_SoldierBlueRocket()
	{
		_reset.Reset_SB ();
	}
}
