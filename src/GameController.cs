/*
 * Each frame, switches which on-screen joystick is shown, based on the shared control flags. The
 * two joysticks are found by tag on enable.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

		public GameObject left_joy;
		public GameObject right_joy;
	// Use this for initialization
		void OnEnable () {
			left_joy = GameObject.FindGameObjectWithTag("joy_l");
			right_joy = GameObject.FindGameObjectWithTag("joy_r");
	}
	
	// Update is called once per frame
	void Update () {
			if(Communication.LeftControlls){
				left_joy.SetActive(false);
				right_joy.SetActive(true);
			}
			// This check runs after the LeftControlls check, so if both flags are set, the left
			// joystick ends up active.
			if(Communication.RightControlls){
				right_joy.SetActive(false);
				left_joy.SetActive(true);
			}
	}
}
