/*
 * Launches a boss missile from _Parent and, on each enable, works out the angle from itself toward
 * the object tagged Helicopter. Update moves it along its local right axis and every quarter
 * second snaps its rotation to that angle. The angle is fixed at launch, so the missile turns
 * toward where the helicopter was, not where it is now. It deactivates under _Parent once its
 * first child is off screen, and it stops with a hit animation on a Helicopter or ground trigger.
 */
using UnityEngine;

public class Boss_heli_missile_Movement : MonoBehaviour {
	
	public AudioClip Hit_Snd;
	public float MissileSpeed;
	public float newMissileSpeed;
	public GameObject _Parent;
	private Animator anim;
	private Vector2 movement;
	private GameObject heli;
	
	private float targetAngle;
	private float timer;
	
	private AudioSource _src;
	private bool _sound;

	void OnEnable () {
		_src = GetComponent<AudioSource>();
		if(MenuButtonFuntion.Sound_Effects){
			_src.Play();
		}else{
			_src.Pause();
		}
	
		_sound = true;
		MissileSpeed = newMissileSpeed;
		transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
		anim = GetComponent<Animator>();
		anim.SetBool("hit", false);
		// An active object tagged Helicopter must exist when the missile is enabled.
		heli = GameObject.FindGameObjectWithTag("Helicopter");
		movement = heli.transform.position - transform.position;
		movement.Normalize ();
		
		// Example: a target 3 right and 3 up normalizes to (0.707, 0.707), and Atan2 of that gives
		// 45 degrees.
		targetAngle = Mathf.Atan2(movement.y, movement.x) * Mathf.Rad2Deg;
		
	}
	void Update () {
		if(!Communication.pause){
			if(!_sound && MenuButtonFuntion.Sound_Effects){_src.Play();_sound = true;}
			if(transform.GetChild(0).renderer.isVisible)
            {
            }else{
				 gameObject.SetActive(false);
				 transform.parent = _Parent.transform;
			 }
			transform.Translate(Vector2.right * Time.deltaTime * MissileSpeed);
			timer += Time.deltaTime;
			if(timer > 0.25f){
				transform.rotation = Quaternion.Euler(0, 0, targetAngle);
				timer = 0f;
			}
		}else{if(MenuButtonFuntion.Sound_Effects){if(_sound){_src.Pause();_sound = false;}}}
	}
	
	void OnTriggerEnter2D (Collider2D other){

		if(other.collider2D.tag == "Helicopter"||other.collider2D.tag == "ground"){
			MissileSpeed = 0;
			anim.SetBool("hit", true);
			if(!Communication.pause&&MenuButtonFuntion.Sound_Effects){
					_src.PlayOneShot(Hit_Snd, 1.0F);	
			}
		}
	}
	
	public void ResetHeliMissiles(){
		anim.SetBool("hit", false);
		gameObject.SetActive(false);
		transform.parent = _Parent.transform;
	}
}
