/*
 * Starts the launcher's Animator once its x comes within 7 units right of the main camera, and
 * freezes it while Communication.pause is set. More than 8 units either side, it clears "Activate"
 * and hides LouncherRockets.
 */
using UnityEngine;

public class Louncher_Activate_OnDetecting_Player : MonoBehaviour {
	
	public GameObject LouncherRockets;
	public bool HeliDetected;
	private Animator anim;
	
	void OnEnable(){
		anim = GetComponent<Animator>();
	}
	void Update(){
		if(!HeliDetected){
			if(transform.position.x < Camera.main.transform.position.x + 7 ){
				// This class never clears this flag, so detection stays latched.
				HeliDetected = true;
			}
		}
		
		if(HeliDetected == true && Communication.pause == false){
			anim.speed = 1;
			anim.SetBool("Activate",true);
		}
		else if(Communication.pause == true){
			anim.speed = 0;
		}
		
		if(transform.position.x < Camera.main.transform.position.x - 8 || transform.position.x > Camera.main.transform.position.x + 8 ){
			anim.SetBool("Activate",false);
			LouncherRockets.SetActive(false);
		}
		
	}
	
	public void ActivateRockets(){
		LouncherRockets.SetActive(true);
	}
	public void reset_flame(){
		anim.SetBool("flame",false);
	}
}
