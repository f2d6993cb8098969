/*
 * Sets the stars bool on this object's Animator, starting the stars animation.
 */
using UnityEngine;

public class Activating_Stars : MonoBehaviour {

	public void Activate_congrats_stars()
	{
		this.GetComponent<Animator> ().SetBool ("stars", true);
	}
}
