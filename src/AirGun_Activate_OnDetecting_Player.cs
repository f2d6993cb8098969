/*
 * Switches an air gun on when a linecast from Start to End touches anything on the Player layer:
 * the gun plays its Activate animation and the bullet controller object is enabled. Pausing
 * freezes the animator and disables the controller, and being more than 8 units from the camera
 * horizontally turns both off; losing detection alone does not.
 */
using UnityEngine;

public class AirGun_Activate_OnDetecting_Player : MonoBehaviour {

	public GameObject AirGunBulletController;
	public Transform Start;  
	public Transform End;
	
	private Animator anim;
	public bool HeliDetected;
	
	void OnEnable () {
		anim = GetComponent<Animator>();
	}
	
	void Update () {
		
		Raycasting();
		
		// Fires only while the helicopter is on the line and the game is not paused.
		if(HeliDetected && !Communication.pause){
			anim.speed = 1;
			anim.SetBool("Activate", true);
			AirGunBulletController.SetActive(true);
		}
		
		if(Communication.pause)
		{
			anim.speed = 0;
			AirGunBulletController.SetActive(false);
		}
		
		if(transform.position.x < Camera.main.transform.position.x - 8f||transform.position.x > Camera.main.transform.position.x + 8f)
        {
			anim.SetBool("Activate", false);
			AirGunBulletController.SetActive(false);
		}
	}
	
	void Raycasting ()
    {
        Debug.DrawLine (Start.position, End.position, Color.red);
		// The mask 1 << layer index limits the linecast to that single layer.
		HeliDetected = Physics2D.Linecast(Start.position, End.position, 1 << LayerMask.NameToLayer ("Player"));
		
    }
}
