/*
 * Starts the Ship2 attack animation once the ship comes within 6 units to the right of the camera.
 * It freezes the animation while the game is paused and clears Activate once the ship is more than
 * 10 units from the camera on either side.
 */
using UnityEngine;

public class Ship2_Activate_OnDetecting_Player : MonoBehaviour {
	
	Animator anim;
	public bool HeliDetected;

	/// <summary>
	/// Static, so every instance shares this flag, and the last instance to update sets it.
	/// </summary>
	public static bool Bullets_Active;
	
	void OnEnable () {
		anim = GetComponent<Animator>();
		Bullets_Active = false;
	}

	void Update () {
		
		if (!HeliDetected) {
			// Detection latches: HeliDetected is never cleared here, so leaving range later does
			// not undo it.
			if (this.transform.position.x < Camera.main.transform.position.x + 6f) {
				HeliDetected = true;
			}
		}

		if (HeliDetected && !Communication.pause) {
			anim.speed = 1f;
			anim.SetBool ("Activate", true);

			if(!Bullets_Active)
			{
				Bullets_Active = true;
			}
		}

		if (Communication.pause) {
			anim.speed = 0f;

			if(Bullets_Active)
			{
				Bullets_Active = false;
			}
		}

		if (this.transform.position.x < Camera.main.transform.position.x - 10f || this.transform.position.x > Camera.main.transform.position.x + 10f) {	
		
			anim.SetBool ("Activate", false);

			if(Bullets_Active)
			{
				Bullets_Active = false;
			}

		}
	}
}
