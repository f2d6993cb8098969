/*
 * Turns a soldier to face the helicopter. Once the soldier first comes within 8 units to the right
 * of the camera, it plays the attack animation, shows SoldierArmyRockets, and fires a rocket from
 * this object's SoldierArmyController every FireRate seconds. Pausing freezes the animator and
 * hides the rockets.
 */
using UnityEngine;

public class SoldierArmy_Activate_OnDetecting_Player : MonoBehaviour {
	
	public GameObject SoldierArmyRockets;

	Animator anim;

	/// <summary>
	/// HeliOnLeft true means the last turn faced rotation 0, with the helicopter at lower x.
	/// </summary>
	bool HeliDetected, HeliOnLeft, Start_Timer;
	float timer;

	public float FireRate = 1f;
	GameObject heli;

	void OnEnable () {

		anim = GetComponent<Animator>();
		anim.SetBool ("Activate", false);
		anim.SetBool("flame", false);
		// Looks the helicopter up once per enable. Update then reads its position every frame.
		heli = GameObject.FindGameObjectWithTag ("Helicopter");
		HeliDetected = false;
		Start_Timer = true;

	}
	
	void Update () {

		// The timer advances even while the game is paused, so a shot can fire on the first
		// unpaused frame.
		timer += Time.deltaTime;

		// The soldier turns only when the side changes. At equal x, its facing stays as it is.
		// HeliOnLeft is not reset on enable, so it keeps its value between activations.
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
			if(Start_Timer)
			{
				// Detection latches once, because Start_Timer is cleared at the same time.
				if (this.transform.position.x < Camera.main.transform.position.x + 8f) {
					HeliDetected = true;
					Start_Timer = false;
				}
			}

			if (HeliDetected) {
				anim.speed = 1f;
				anim.SetBool ("Activate", true);
				SoldierArmyRockets.SetActive (true);

				// With FireRate 1 and a timer of 1.02, a rocket fires and the timer restarts at 0,
				// so the extra 0.02 seconds is discarded.
				if (timer > FireRate) {
					anim.SetBool("flame", true);
					GetComponent<SoldierArmyController>().Get_Rocket();
					timer = 0;
				}
			} else {
				anim.SetBool ("Activate", false);
			}
		}

		if (Communication.pause) {
			anim.speed = 0f;
			SoldierArmyRockets.SetActive(false);
		}

		// This runs after the firing block, so outside ±8 units Activate ends the frame false.
		if (this.transform.position.x < Camera.main.transform.position.x - 8f || this.transform.position.x > Camera.main.transform.position.x + 8f) {
			anim.SetBool ("Activate", false);
		}

	}
}
