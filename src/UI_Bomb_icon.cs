/*
 * Shows the bomb icon for just over 4 seconds whenever the static heli_Bomb flag is set. Its alpha
 * rises by 0.4 per second, reaching 1 after 2.5 seconds. Once the timer passes 4, the icon hides
 * and the flag, timer and alpha reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Bomb_icon : MonoBehaviour {

	
	Image UI_img;
	
	public static bool heli_Bomb;



	float timer;
	
	float _aplpha; 
	
	// Use this for initialization
	void Start () {
	
		UI_img = GetComponent<Image>();
		
		UI_img.enabled = false;
		
		heli_Bomb = false;

		
	}
	
	// Update is called once per frame
	void Update () {

		
		if(UI_img.enabled)
		{
			UI_img.color = new Color(1,1,1,1);
		}
		
		
		
		if(heli_Bomb)
		{
			
			
			_aplpha = _aplpha + (0.4f * Time.deltaTime);
			
			
			UI_img.color = new Color(1,1,1,_aplpha);
			
			
			UI_img.enabled = true;

			
			
			
			timer = timer + Time.deltaTime;
			

			if(timer > 4)
			{
				UI_img.enabled = false;
				heli_Bomb = false;
				
				
				timer = 0;
				_aplpha = 0;

			}
			


			
		}

		
	}

}
