/*
 * A ship bullet. When enabled, it shows its three child sprites again, restores its speed, snaps
 * to Ship2Bullets_Parent and clears the "hit" animation flag. While unpaused, it moves along its
 * local x axis. Outside the camera bounds it is deactivated and put back under its parent. Hitting
 * the Helicopter or ground hides the sprites, stops it and sets "hit".
 */
using UnityEngine;

public class Ship2BulletMovement : MonoBehaviour {
	public float BulletSpeed;
	public float newBulletSpeed;
	public GameObject Ship2Bullets_Parent;
	private Animator anim;
	private SpriteRenderer Bullet1_sp;
	private SpriteRenderer Bullet2_sp;
	private SpriteRenderer Bullet3_sp;
	private AudioSource _src;
	void OnEnable(){
		_src = GetComponent<AudioSource>();
		if(MenuButtonFuntion.Sound_Effects == true){
			_src.Play();
		}
		else{
			_src.Pause();
		}
		// Needs at least three children, holding the sprites in order.
		Bullet1_sp =transform.GetChild(0).GetComponent<SpriteRenderer>();
		Bullet2_sp =transform.GetChild(1).GetComponent<SpriteRenderer>();
		Bullet3_sp =transform.GetChild(2).GetComponent<SpriteRenderer>();
		Bullet1_sp.enabled = true;
		Bullet2_sp.enabled = true;
		Bullet3_sp.enabled = true;
		BulletSpeed = newBulletSpeed;
		transform.position = Ship2Bullets_Parent.transform.position;
		transform.rotation = Ship2Bullets_Parent.transform.rotation;
		anim = GetComponent<Animator>();
		anim.SetBool("hit",false);
	}
	
	void Update () {
		if(Communication.pause == false){
			// Bounds are looser left and above (10 units) than below and right (5.5). Example:
			// with the camera at (0,0), x = 6 deactivates it and x = -9 does not.
			if(transform.position.x < Camera.main.transform.position.x - 10 || transform.position.y > Camera.main.transform.position.y + 10 ){
				gameObject.SetActive(false);
				// Re-parenting puts the bullet back under the controller, so its next enable
				// starts there.
				transform.parent = Ship2Bullets_Parent.transform;
			}
			if(transform.position.y < Camera.main.transform.position.y - 5.5f || transform.position.x > Camera.main.transform.position.x + 5.5f ){
				gameObject.SetActive(false);
				transform.parent = Ship2Bullets_Parent.transform;
			}
			// With speed 0 after a hit, the bullet stays put while the hit animation plays.
			transform.Translate(Vector2.right * Time.deltaTime * BulletSpeed);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.collider2D.tag == "Helicopter"){
			Bullet1_sp.enabled = false;
			Bullet2_sp.enabled = false;
			Bullet3_sp.enabled = false;
			BulletSpeed = 0;
			anim.SetBool("hit",true);
		}
		if(other.collider2D.tag == "ground"){
			Bullet1_sp.enabled = false;
			Bullet2_sp.enabled = false;
			Bullet3_sp.enabled = false;
			BulletSpeed = 0;
			anim.SetBool("hit",true);
		}
	}
	/// <summary>
	/// Returns the bullet to its parent, the same as an off-screen exit.
	/// </summary>
	public void ResetShip2Bullets(){
		gameObject.SetActive(false);
		transform.parent = Ship2Bullets_Parent.transform;
	}
}
