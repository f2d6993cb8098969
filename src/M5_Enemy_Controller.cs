/*
 * Runs a scrolling mission. While unpaused and no boss is flagged, it raises the shared background
 * speed every 15 seconds and slides its children left. Only children in a window around the camera
 * stay shown. Once Heli is no longer rendered, it shows the mission-complete UI and pauses the
 * game. When M5_Last_Enemy is behind the camera and unseen, it spawns one boss chosen by the
 * mission flags.
 */
using UnityEngine;

public class M5_Enemy_Controller : MonoBehaviour {

	public GameObject Heli;
	private bool _boss;
	public GameObject HeliBoss;
	public GameObject AirCraftBoss;
	public GameObject TankBoss;
	public GameObject M5_Last_Enemy;
	public GameObject Mission_Complete_UI;
	private bool Mission_complete;
	private bool _go;
	private float Speed_Timer;
	public static bool boss;
	void OnEnable(){
		_boss = true;
		HeliBoss.SetActive(false);
		AirCraftBoss.SetActive(false);
		TankBoss.SetActive (false);
		Mission_complete = false;
		boss = false;
		Communication.Mission_Complete = false;
		_go = true;
	}

	void Update(){
		if(Communication.pause == false && boss == false){
			Speed_Timer += Time.deltaTime;
			// Example: BFC_Speed 2.0 becomes 2.1 after 15 s and 2.2 after 30 s.
			if(Speed_Timer > 15){
				Background_Front_Controller.BFC_Speed += 0.1f;
				Speed_Timer = 0;
			}
			int total_child = transform.childCount;
			for(int i = 0; i < total_child ; i++){
				// With the camera at x = 0, children between x -15 and 11 are active. Hidden
				// children keep moving, so they reappear as they enter the window.
				float LeftSide =  (Camera.main.transform.position.x - 15);
				float RightSide =  (Camera.main.transform.position.x + 11);
				if(transform.GetChild(i).transform.position.x < LeftSide){
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else if(transform.GetChild(i).transform.position.x > RightSide){
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else{
					transform.GetChild(i).gameObject.SetActive(true);
				}
				transform.GetChild(i).gameObject.transform.Translate(Vector2.right * Time.deltaTime * -Background_Front_Controller.BFC_Speed);
			}

			if(Heli.renderer.isVisible == false){
				// _go limits this to once per enable. Setting pause also stops this branch on
				// later frames.
				if(_go){
					Communication.Mission_Complete = false;
					Mission_Complete_UI.SetActive(true);
					Communication.pause = true;
					Achivement.achive_6_mission_count++;
					_go = false;
				}
			}
			if(M5_Last_Enemy.transform.position.x < Camera.main.transform.position.x){
				if(!M5_Last_Enemy.transform.GetChild (0).renderer.isVisible){
					// Flags are checked in the order 5, 6, 8, and the first match wins. _boss
					// keeps it to one boss per enable.
					if(Communication.Mission_5 == true && _boss == true){
						HeliBoss.SetActive(true);
						_boss = false;
					}
					else if(Communication.Mission_6 == true && _boss == true){
						AirCraftBoss.SetActive(true);
						_boss = false;
					}
					else if(Communication.Mission_8 == true && _boss == true){
						TankBoss.SetActive(true);
						_boss = false;
					}
					Mission_complete = true;
				}
			}
		}
		else if(Mission_complete == true && boss == false){
			// Reached only while paused with no boss flagged. Clearing Mission_complete shows the
			// UI once.
			Communication.Mission_Complete = false;
			Mission_Complete_UI.SetActive(true);
			Mission_complete = false;
		}
	}
}
