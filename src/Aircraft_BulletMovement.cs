/*
 * Moves an enemy bullet from its controller's position along its local x axis. It is turned toward
 * heli when that direction falls outside ±Angel degrees. Leaving the camera area, or a
 * ResetHeliBullets call, sends it back to the controller's pool under _Parent.
 */
using UnityEngine;

public class Aircraft_BulletMovement : MonoBehaviour {
	public float BulletSpeed,newBulletSpeed;
	public GameObject _Parent,heli;
	
	private Aircraft_BulletController controller;
	private Animator anim;
	private Vector2 movement;
	public float Angel;
	
	// Use this for initialization
	void OnEnable () {
		BulletSpeed = newBulletSpeed;
		transform.position = _Parent.transform.position;
		transform.rotation = _Parent.transform.rotation;
		
		controller = _Parent.GetComponent<Aircraft_BulletController>();
		anim = GetComponent<Animator> ();
		anim.SetBool ("hit", false);

		movement = heli.transform.position - transform.position;
		movement.Normalize ();
		// Example: with heli straight below, the angle is -90°, which is outside ±30 for Angel 30,
		// so the bullet turns to -90°. Inside the range it keeps _Parent's rotation.
		float angletoShoot = Mathf.Atan2(movement.y,movement.x) * Mathf.Rad2Deg;
		if (angletoShoot < Angel && angletoShoot > -Angel) {

		} else {
			transform.rotation = Quaternion.Euler (0f, 0f, angletoShoot);
		}


	}

	void Update () {
		if (!Communication.pause) {
			// The culling box is asymmetric: 20 units left of or above the camera, 10 below or to
			// the right.
			if(transform.position.x < Camera.main.transform.position.x-20 || transform.position.y > Camera.main.transform.position.y+20){
				controller.Set_Bullets(this.gameObject);
				transform.parent = _Parent.transform;
			}
			else if(transform.position.y < Camera.main.transform.position.y-10 || transform.position.x > Camera.main.transform.position.x+10){
				controller.Set_Bullets(this.gameObject);
				transform.parent = _Parent.transform;
			}
			
			//Translate Rockets Forward
			transform.Translate (Time.deltaTime*BulletSpeed,0,0);
		}
	}
	
	
	//Override the Collision Function
	void OnTriggerEnter2D(Collider2D other) {
		if (other.collider2D.tag == "Helicopter" || other.collider2D.tag == "ground") {
			BulletSpeed = 0;
			anim.SetBool ("hit",true);
		}
	}
	
	public void ResetHeliBullets(){
		//Reset Rockets
		anim.SetBool ("hit",false);
		transform.parent = _Parent.transform;
		controller.Set_Bullets(this.gameObject);
		
	}
}
