/*
 * On each enable, throws a pooled coin upward with a random sideways tilt and force and then
 * drifts it slowly right. After life seconds it returns the coin to the CoinsController on
 * _Parent. Touching the helicopter raises the coin count and sets the hit animation; touching
 * ground bounces the coin.
 */
using UnityEngine;

public class CoinMovement : MonoBehaviour {

	public GameObject _Parent;
	private float timer;
	public int bounce_Hight;
	private Vector2 dir;
	public float angle;
	public float life;
	
	private Animator anim;

	void OnEnable () {
		anim = GetComponent<Animator>();
		anim.SetBool("hit", false);
		// Integer Random.Range excludes its max, so heights run from 75 to 99.
		bounce_Hight = Random.Range(75, 100);
		float userAngle = Random.Range(-angle, angle);
		// Example: with angle 0.5, a roll of 0.3 gives dir (0.3, 1), and a height of 80 gives a
		// force of (24, 80).
		dir = new Vector2(userAngle, 1);
		rigidbody2D.AddForce(dir * bounce_Hight);
	}
	void Update () {
		if(!Communication.pause){
			timer += Time.deltaTime;
			if(timer > life){
				transform.parent = _Parent.transform;
				transform.position = _Parent.transform.position; 
				_Parent.GetComponent<CoinsController>().Set_Coins(gameObject);
				gameObject.SetActive(false);
				timer = 0f;
			}
			
			transform.Translate (Vector2.right * 0.10f * Time.deltaTime);

		}
	}

	void OnTriggerEnter2D (Collider2D coll){
		if(coll.collider2D.tag == "Helicopter"){
			
			anim.SetBool("hit", true);
			GameInformation.InfoControl.CoinCount++;
		}else if(coll.collider2D.tag == "ground" && !Communication.pause){
			rigidbody2D.AddForce (Vector2.up * 55);
		}
	}

	
	public void ResetCoin(){

	}
	
	/// <summary>
	/// Sets the static flag that CoinSound consumes to play the pickup clip.
	/// </summary>
	public void Sound(){
		CoinSound._Sound = true;
	}
}
