/*
 * Scrolls every child left at the shared front-background speed while unpaused and culls children
 * outside a window around the camera. It raises that speed by 0.1 every 15 seconds. Once
 * M1_Last_Enemy is left of the camera, two things can happen. If the helicopter is off screen and
 * _go is set, it shows the mission-complete UI and grants 500 coins. If the last enemy's first
 * child is off screen or _mc is clear, it marks the mission complete and unlocks the next level.
 */
using UnityEngine;

public class Enemy_Controller : MonoBehaviour {

	public GameObject Mission_Complete_UI;
	float Speed_Timer;
	public GameObject M1_Last_Enemy ;
	public GameObject Heli;
	public bool _mc;
	public bool _go;

	void OnEnable(){
		Mission_Complete_UI.GetComponent<Animator>().SetBool("fb", false);
	}
	
	// Update is called once per frame
	void Update () {
		//Enemy Controller
		if(Communication.pause == false)
		{
			Speed_Timer += Time.deltaTime;
			//Increases Game's FB Speed for every 15 sec interval
			if(Speed_Timer > 15.0f)
			{  
				Background_Front_Controller.BFC_Speed += 0.1f;
				Speed_Timer = 0;
			}



			
			//Move children
			for(int i=0,total_child=transform.childCount ; i<total_child ; i++ )
			{
				//Each object moves along the x axis :  Spped calculated in Background_Front_Controller.cs


				//Culling
				float LeftSide = Camera.main.transform.position.x - 15.0f;
				// Children more than 15 units left or 11 right of the camera are deactivated and
				// the rest activated. All of them keep moving either way.
				float RightSide = Camera.main.transform.position.x + 11.0f;
				if(transform.GetChild(i).transform.position.x < LeftSide || transform.GetChild(i).transform.position.x > RightSide)
				{
				 	// Not Visible : Deactivate
					transform.GetChild(i).gameObject.SetActive(false);
				} 
				else if (transform.GetChild(i).transform.position.x > LeftSide || transform.GetChild(i).transform.position.x < RightSide)
				{ 
				 	// Activate
					transform.GetChild(i).gameObject.SetActive(true);
				}

				transform.GetChild(i).gameObject.transform.Translate (Vector2.right * Time.deltaTime* -Background_Front_Controller.BFC_Speed);

			}

		}

		//Mission Complete
		if(M1_Last_Enemy.transform.position.x < Camera.main.transform.position.x)
		{
			//Check if Helicopter is visible
			if(Heli.renderer.isVisible){}
			else
			{    //Show Mission Complete : Give Coins to the Player
				if(_go){
				Communication.Mission_Complete = false;
				
				//Update Coins
				GameInformation.InfoControl.CoinCount += 500;
				Achivement.achive_6_mission_count++;
				
				Mission_Complete_UI.SetActive (true);
				Mission_Complete_UI.GetComponent<Animator>().SetBool("fb", true);
				// Clearing _go makes this reward run once; nothing here sets it again.
				_go = false;
				}
			}
			//Access the Child and Check if the Boss was killed or  not ;
			if(M1_Last_Enemy.transform.GetChild(0).renderer.isVisible && _mc){}
				else
			{
				//Mission Completed
				Communication.Mission_Complete = true;
				
				
				if(Communication.Mission_1 && Controlls_Tap_Btn.enemies_m1)
				{
					// Each mission raises the saved level only if it is not already past it. For
					// example, finishing mission 2 with level 1 stores 2, and with level 4 stores
					// nothing. The mission's enemies flag is cleared only when a write happens.
					if(PlayerPrefs.GetInt("level") == 0 ||  PlayerPrefs.GetInt("level")<0)
					{PlayerPrefs.SetInt("level",1);
						Controlls_Tap_Btn.enemies_m1 = false;
					}
					
				} else if(Communication.Mission_2 && Controlls_Tap_Btn.enemies_m2)
				{
					if(PlayerPrefs.GetInt("level") == 1 ||  PlayerPrefs.GetInt("level")<1)
					{PlayerPrefs.SetInt("level",2);
						Controlls_Tap_Btn.enemies_m2 = false;
					}
					
				} else if(Communication.Mission_3 && Controlls_Tap_Btn.enemies_m3)
				{
					if(PlayerPrefs.GetInt("level") == 2 ||  PlayerPrefs.GetInt("level")<2)
					{PlayerPrefs.SetInt("level",3);
						Controlls_Tap_Btn.enemies_m3 = false;
					}
					
				} else if(Communication.Mission_4 && Controlls_Tap_Btn.enemies_m4)
				{
					if(PlayerPrefs.GetInt("level") == 3 ||  PlayerPrefs.GetInt("level")<3)
					{PlayerPrefs.SetInt("level",4);
						Controlls_Tap_Btn.enemies_m4 = false;
					}
					
				}
				else if(Communication.Mission_7 && Controlls_Tap_Btn.enemies_m7)
				{
					if(PlayerPrefs.GetInt("level") == 6 ||  PlayerPrefs.GetInt("level")<6)
					{PlayerPrefs.SetInt("level",7);
						Controlls_Tap_Btn.enemies_m7 = false;
					}
					
				}
				else if(Communication.Mission_8 && Controlls_Tap_Btn.enemies_m8)
				{
					if(PlayerPrefs.GetInt("level") == 7 ||  PlayerPrefs.GetInt("level")<7)
					{PlayerPrefs.SetInt("level",8);
						Controlls_Tap_Btn.enemies_m8 = false;
					}
					
				}
				// After _mc is cleared this block runs every frame while the last enemy is behind
				// the camera. Level writes stop once their flags are cleared.
				_mc = false;	
			}
		}
	}
}
