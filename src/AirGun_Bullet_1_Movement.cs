/*
 * Moves a pooled bullet along its local x axis until it leaves the view to the left or top, or
 * hits a Helicopter- or ground-tagged collider; either case stops it and sets the animator's "hit"
 * flag. ResetAirGunBullets returns it to the pool of _parent's controller and puts it back at
 * _parent's origin.
 */
using UnityEngine;

public class AirGun_Bullet_1_Movement : MonoBehaviour {

	public float AirGun_Bullet_1_Speed,AirGun_Bullet_1_newSpeed;
	public GameObject _parent;

	private Animator anim;

	void OnEnable(){
		// Restores the full speed on each reuse, because a hit left the speed at zero.
		AirGun_Bullet_1_Speed = AirGun_Bullet_1_newSpeed;
		anim = GetComponent<Animator> ();
		anim.SetBool ("hit",false);
	}
	void Update () {
		//If outside Camera Frustum : Deactivate self
if(transform.position.x < Camera.main.transform.position.x-10 ||
   transform.position.y > Camera.main.transform.position.y+10){
			AirGun_Bullet_1_Speed = 0.0f;
			anim.SetBool ("hit",true);

		}
		//Move Rocket Along X - Axis
		transform.Translate (Time.deltaTime*AirGun_Bullet_1_Speed,0,0);
		
	}
	
	void OnCollisionEnter2D(Collision2D other){

		if ( other.collider.tag == "Helicopter" )	{
			AirGun_Bullet_1_Speed = 0.0f;
			anim.SetBool ("hit",true);

		}
		if ( other.collider.tag == "ground" )	{
			AirGun_Bullet_1_Speed = 0.0f;
			anim.SetBool ("hit",true);

		}
	}


	public void ResetAirGunBullets(){
		//Reset Rockets
		_parent.GetComponent<AirGun_Bullet_1_Controller>().factory.setAirGun_Bullet_1_Bullets(this.gameObject);
		//Child to Parent
		transform.parent = _parent.transform;
		//Reset Position (0,0,0)
		transform.localPosition = new Vector3 (0, 0, 0);
		
	}

}
