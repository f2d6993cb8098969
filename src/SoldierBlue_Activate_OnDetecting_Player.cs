/*
 * Turns a blue soldier to face the helicopter and plays its attack animation while it is within 7
 * units to the right of the camera. It freezes the animator while paused and clears Activate when
 * the soldier is more than 8 units from the camera on either side.
 */
using UnityEngine;

public class SoldierBlue_Activate_OnDetecting_Player : MonoBehaviour {

	/// <summary>
	/// Static, so all blue soldiers share it, and the last one to update decides its value.
	/// </summary>
	public static bool SB_Bullets_Active;
	Animator anim;
	
	GameObject heli;
	bool HeliOnLeft;
	void OnEnable () {

		heli = GameObject.FindGameObjectWithTag ("Helicopter");
		SB_Bullets_Active = false;
		HeliOnLeft = false;
		anim = GetComponent<Animator>();
		
	}
	
	void Update () {

		// The soldier turns only when the helicopter changes sides. At equal x, its facing stays
		// as it is.
		if (heli.transform.position.x < gameObject.transform.position.x) {
			
			if(!HeliOnLeft)
			{
				transform.rotation = Quaternion.Euler (0f, 0f, 0f);
				HeliOnLeft = true;
			}
			
		} else if (heli.transform.position.x > gameObject.transform.position.x) {
			
			if(HeliOnLeft)
			{
				transform.rotation = Quaternion.Euler (0f, 180f, 0f);
				HeliOnLeft = false;
			}
		}

		if (!Communication.pause) {

			// Unlike the other soldiers, this check is not latched: Activate follows the distance
			// on every unpaused frame.
			if (this.transform.position.x < Camera.main.transform.position.x + 7f) {
				anim.speed = 1f;
				anim.SetBool ("Activate", true);

				if(!SB_Bullets_Active)
				{
					SB_Bullets_Active = true;
				}
			} else {
				anim.SetBool ("Activate", false);
			}
		} else {
			anim.speed = 0f;

			if(SB_Bullets_Active)
			{
				SB_Bullets_Active = false;
			}
		}

		if (this.transform.position.x < Camera.main.transform.position.x - 8f || this.transform.position.x > Camera.main.transform.position.x + 8f) {	

			anim.SetBool ("Activate", false);

			if(SB_Bullets_Active)
			{
				SB_Bullets_Active = false;
			}
		}
	}
}
