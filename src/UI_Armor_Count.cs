/*
 * Shows a shield icon while the static heli_Sheild flag is set, holding
 * HeliHeath_Controller.health_crate true. After 8 seconds it starts the blink animation, and after
 * 10 seconds it clears the icon, both flags and the timer. OnEnable resets all of these.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Armor_Count : MonoBehaviour {

	Image UI;
	private Animator anim;
	
	public static bool heli_Sheild;

	float timer;

	// Use this for initialization

	void OnEnable () {

		anim = GetComponent<Animator>();
		anim.SetBool("idle", false);
		
		UI = GetComponent<Image>();
		UI.enabled = false;
		heli_Sheild = false;
		HeliHeath_Controller.health_crate = false;
		timer = 0;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(UI_Armor_Count.heli_Sheild)
		{
			HeliHeath_Controller.health_crate = true;
			
			UI.enabled = true;
			
			anim.SetBool("idle", true);
		
			timer = timer + Time.deltaTime;
			
			
			if(timer > 8)
			{
				anim.SetBool("blink", true);
				
				
				if(timer > 10)
				{
					UI.enabled = false;
					anim.SetBool("blink", false);
					anim.SetBool("idle", false);
					heli_Sheild = false;
					HeliHeath_Controller.health_crate = false;
					timer = 0;
				}
				
				
				
			}
			
		}





	}
	

}
