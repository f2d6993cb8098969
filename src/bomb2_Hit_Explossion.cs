/*
 * Hit effect whose Bomb2Reset sends its parent bomb back to the pool through
 * Bomb2Movement.ResetHeliBomb2.
 */
using UnityEngine;

public class bomb2_Hit_Explossion : MonoBehaviour 
{
	private Bomb2Movement _reset;
	void OnEnable () 
	{
		_reset = transform.parent.transform.gameObject.GetComponent<Bomb2Movement> ();
	}
	public void Bomb2Reset ()
	{		
		_reset.ResetHeliBomb2 ();
	}
}
