/*
 * Moves one pooled helicopter bullet along its local x axis and hands it back to the
 * HeliBulletsController on _Parent once it strays more than 10 units from the main camera. Each
 * enable puts it at _Parent's position and rotation, restores its speed and sprite, and hides
 * HitAnimation. An Enemy or ground trigger stops it, hides its sprite and shows HitAnimation;
 * HeliBullet_HitDeactivate.BulletReset later forwards to ResetHeliBullets.
 */
using UnityEngine;

public class BulletMovement : MonoBehaviour {
	
	public float BulletSpeed;
	public float newBulletSpeed;
	public GameObject HitAnimation;
	public GameObject _Parent;
	private HeliBulletsController controller;
	
	private bool _sound;
	private AudioSource _src;
	private AudioSource _src2;
	
	private SpriteRenderer sprt_rndr;
	
	void OnEnable () {
		sprt_rndr = GetComponent<SpriteRenderer>();
		sprt_rndr.enabled = true;
		_src = GetComponent<AudioSource>();
		_src2 = HitAnimation.GetComponent<AudioSource>();
		if(!MenuButtonFuntion.Sound_Effects){
			_src.Pause();
			// playOnAwake decides whether the hit sound starts when HitAnimation is next
			// activated.
			_src2.playOnAwake = false;
		}else{
			_src.Play();
			_src2.playOnAwake = true;
		}
		
		_sound = true;
		BulletSpeed = newBulletSpeed;
		transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
		controller = _Parent.GetComponent<HeliBulletsController>();
		HitAnimation.SetActive(false);
	}
	void Update () {
		if(!Communication.pause){
				if(transform.position.x < Camera.main.transform.position.x - 10f||transform.position.y > Camera.main.transform.position.y + 10f)
				{
            	controller.Set_Bullets(gameObject);
                transform.parent = _Parent.transform;
				}
				else if(transform.position.y < Camera.main.transform.position.y - 10f||transform.position.x > Camera.main.transform.position.x + 10f)
				{
            	controller.Set_Bullets(gameObject);
                transform.parent = _Parent.transform;
				}
			transform.Translate (Time.deltaTime * BulletSpeed, 0, 0);
		}
		// Both sources pause and resume together, and _sound makes each change happen only once.
		if(Communication.pause||!MenuButtonFuntion.Sound_Effects)
				{ if(_sound){_src.Pause(); _src2.Pause(); _sound = false;}}
			  else
				{ if(!_sound){_src.Play(); _src2.Play(); _sound = true;}}
	}
	
	void OnTriggerEnter2D (Collider2D other){
		
		if(other.collider2D.tag == "Enemy"||other.collider2D.tag == "ground"){
			BulletSpeed = 0;
			sprt_rndr.enabled = false;
			HitAnimation.SetActive(true);
		}
	}

	public void ResetHeliBullets(){
		controller.Set_Bullets(gameObject);
		transform.parent = _Parent.transform;
	}


}
