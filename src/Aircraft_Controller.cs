/*
 * Hides all aircraft on enable. Outside pause and boss fights it counts up while Activate_timer is
 * set; past Aircraft_timer it activates one random aircraft and clears the flag until an aircraft
 * sets it again.
 */
using UnityEngine;

public class Aircraft_Controller : MonoBehaviour {
	public static float Aircraft_timer;
	public GameObject[] Aircraft;
	public static bool Activate_timer = true;
	private float timer = 0;

	int total_childs;
	
	// Use this for initialization
	void OnEnable () {
		for(int i = 0 ; i < Aircraft.Length ; i++){
			Aircraft[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(Communication.pause == false)
		{  
			if(!M5_Enemy_Controller.boss)
			{  
				if(Activate_timer == true)
				timer+= Time.deltaTime;
				else
					timer = 0.0f;
				if(timer > (Aircraft_timer))
				{
					Aircraft[Random.Range(0,Aircraft.Length)].SetActive(true);
					Activate_timer = false;
				}
			}
		}
	}
}
