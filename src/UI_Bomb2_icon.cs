using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pickup icon for Bomb2: fades in while heli_Bomb2 is set and hides after 4 seconds.
/// </summary>
public class UI_Bomb2_icon : MonoBehaviour {

	
	Image UI_img;
	
	public static bool heli_Bomb2;



	float timer;
	
	float _aplpha; 
	
	// Use this for initialization
	void Start () {
	
		UI_img = GetComponent<Image>();
		
		UI_img.enabled = false;
		
		heli_Bomb2 = false;

		
	}
	
	// Update is called once per frame
	void Update () {

		
		if(UI_img.enabled)
		{
			// Once enabled, this resets alpha to 1 each frame before the fade step below sets it
			// again.
			UI_img.color = new Color(1,1,1,1);
		}
		
		
		
		if(heli_Bomb2)
		{
			
			
			// Each pickup fades in from 0; at 0.4 per second it reaches 1 after 2.5 seconds.
			_aplpha = _aplpha + (0.4f * Time.deltaTime);
			
			
			UI_img.color = new Color(1,1,1,_aplpha);
			
			
			UI_img.enabled = true;

			
			
			
			timer = timer + Time.deltaTime;
			

			if(timer > 4)
			{
				UI_img.enabled = false;
				heli_Bomb2 = false;
				
				
				timer = 0;
				_aplpha = 0;

			}
			


			
		}

		
	}

}
