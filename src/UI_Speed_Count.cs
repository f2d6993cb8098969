/*
 * Shows an animated icon for a timed helicopter speed boost. When the static heli_speed is raised,
 * the image appears and blinks after 8 seconds. After 10 seconds it hides, resets its animator
 * bools and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Speed_Count : MonoBehaviour {

	private Image UI;
	public static bool heli_speed;

	private float timer;
	private Animator anim;
	
	// Use this for initialization
	void OnEnable () {
		anim = GetComponent<Animator>();
		anim.SetBool("idle",false);
		UI = GetComponent<Image>();
		UI.enabled = false;
		heli_speed = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(heli_speed)
		{
			UI.enabled = true;
			anim.SetBool("idle",true);
			timer += Time.deltaTime;
			if(timer > 8)
			{
				anim.SetBool("blink",true);
			}
			if(timer > 10)
			{
				UI.enabled = false;
				anim.SetBool("blink",false);
				anim.SetBool("idle",false);
				heli_speed = false;
				timer = 0;
			}
		}
	}
}
