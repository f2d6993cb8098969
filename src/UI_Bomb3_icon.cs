using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same as the Bomb2 icon, driven by heli_Bomb3: fades in, then hides after 4 seconds.
/// </summary>
public class UI_Bomb3_icon : MonoBehaviour {

	
	Image UI_img;
	
	public static bool heli_Bomb3;



	float timer;
	
	float _aplpha; 
	
	// Use this for initialization
	void Start () {
	
		UI_img = GetComponent<Image>();
		
		UI_img.enabled = false;
		
		heli_Bomb3 = false;

		
	}
	
	// Update is called once per frame
	void Update () {

		
		if(UI_img.enabled)
		{
			UI_img.color = new Color(1,1,1,1);
		}
		
		
		
		if(heli_Bomb3)
		{
			
			
			// Each pickup fades in from 0; 0.4 per second reaches full opacity after 2.5 seconds.
			_aplpha = _aplpha + (0.4f * Time.deltaTime);
			
			
			UI_img.color = new Color(1,1,1,_aplpha);
			
			
			UI_img.enabled = true;

			
			
			
			timer = timer + Time.deltaTime;
			

			// The timer restarts at 0 here, so each pickup shows the icon for just over 4 seconds.
			if(timer > 4)
			{
				UI_img.enabled = false;
				heli_Bomb3 = false;
				
				
				timer = 0;
				_aplpha = 0;

			}
			


			
		}

		
	}

}
