/*
 * Moves one pooled air-gun bullet rightward along its own axis and returns it to its controller's
 * pool once it leaves a box around the main camera. Each enable restarts it at _Parent's position
 * and rotation, with its speed reset to newBulletSpeed. A Helicopter or ground trigger stops it
 * and sets the hit animation, and its looping sound follows pause and the sound-effects setting.
 */
using UnityEngine;

public class AirGunBulletMovement : MonoBehaviour {
		
	public float BulletSpeed;
	public float newBulletSpeed;
	public GameObject _Parent;
	private AirGunBulletController controller;
	
	public AudioClip _clip;
	private Animator anim;
	
	/// <summary>
	/// _sound records whether _src is playing, so Update only pauses or plays on a change.
	/// </summary>
	private bool _sound;
	private AudioSource _src;
	
	void OnEnable () {
		_src = GetComponent<AudioSource>();
		if(!MenuButtonFuntion.Sound_Effects){
			_src.Pause();
		}else{
			_src.Play();
		}
		
		_sound = true;
		BulletSpeed = newBulletSpeed;
		transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
		controller = _Parent.GetComponent<AirGunBulletController>();
		anim = GetComponent<Animator>();
		anim.SetBool("hit", false);
	}
	void Update () {
		if(!Communication.pause){
				// The limits are uneven: left and top allow 10 units from the camera, bottom and
				// right only 5.5.
				if(transform.position.x < Camera.main.transform.position.x - 10f||transform.position.y > Camera.main.transform.position.y + 10f)
				{
            	controller.Set_Bullets(gameObject);
                transform.parent = _Parent.transform;
				}
				else if(transform.position.y < Camera.main.transform.position.y - 5.5f||transform.position.x > Camera.main.transform.position.x + 5.5f)
				{
            	controller.Set_Bullets(gameObject);
                transform.parent = _Parent.transform;
				}
			transform.Translate (Vector2.right * Time.deltaTime * BulletSpeed);
		}
		if(Communication.pause||!MenuButtonFuntion.Sound_Effects)
				{ if(_sound){_src.Pause(); _sound = false;}}
			  else
				{ if(!_sound){_src.Play(); _sound = true;}}
	}
	
	void OnTriggerEnter2D (Collider2D other){
		
		if(other.collider2D.tag == "Helicopter"||other.collider2D.tag == "ground"){
			// At zero speed the bullet stays put while the hit animation plays; ResetAirGunBullets
			// is the call that returns it to the pool.
			BulletSpeed = 0;
			anim.SetBool("hit", true);
			if(MenuButtonFuntion.Sound_Effects){
					_src.PlayOneShot(_clip, 0.5F);
			}
		}
	}
	
	public void ResetAirGunBullets(){
		controller.Set_Bullets(gameObject);
		transform.parent = _Parent.transform;
	}


}
