using UnityEngine;

public class Louncher_RocketMovement : MonoBehaviour {
	public GameObject Heli;
	//Variables
	public float Rocket_Speed;
	public float newRocket_Speed;
	public GameObject HitAnimation;
	public float  TurningPoint;
	private Vector2 movement;
	public GameObject _Parent;
	private Animator anim;
	private AudioSource _src;
	//used to control the sound of the rocket
	private bool _sound;
	private float turnSpeed = 7f;
	void OnEnable(){
		// Heli must be assigned before enable; the turning point is 1.5 units below its height at
		// that moment.
		TurningPoint = Heli.transform.position.y  - 1.5f;
		_src = GetComponent<AudioSource>();
		if(MenuButtonFuntion.Sound_Effects == true){
			_src.Play();
		}
		else{
			_src.Pause();
		}
		_sound = true;
		anim = GetComponent<Animator>();
		// Restores the speed that a hit set to zero, so a pooled rocket can fire again.
		Rocket_Speed = newRocket_Speed;
		transform.position = _Parent.transform.position;
		transform.rotation = _Parent.transform.rotation;
		
		HitAnimation.SetActive (false);
		
	}
	void Update () {
		//Checks if the game is not paused
		//if game is paused then all actions in here are paused
		//all sound is also paused
		if(Communication.pause == false){
			anim.speed = 1;
			//if the bullet goes off screen then deactivates it
			// and repalces it's parent so resetting
			if(transform.position.x < Camera.main.transform.position.x - 10 || transform.position.y > Camera.main.transform.position.y + 10 ){
				gameObject.SetActive(false);
				transform.parent = _Parent.transform;
			}
			//applies a tighter deactivating rule for the y axis to help combat control rocket going offscreen.
			if(transform.position.y < Camera.main.transform.position.y - 5.5f || transform.position.x > Camera.main.transform.position.x + 5.5f ){
				gameObject.SetActive(false);
				transform.parent = _Parent.transform;
			}
			//if it not at the turning point yet rocket will move upwards
			if(transform.position.y < TurningPoint ){
				transform.Translate(0,(Rocket_Speed*Time.deltaTime),0);
			}
			//when its reaches the point it will move towards the player
			if(transform.position.y > TurningPoint ){
				Vector2 m_pos = transform.position;
				Vector2 t_pos = Heli.transform.position;
				movement = t_pos-m_pos;
				movement.Normalize();
				transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,90),turnSpeed * Time.deltaTime);
				transform.Translate(0,(Rocket_Speed*2) * Time.deltaTime,0);
			}
		}
		//controls sound and animations of the rocket and other actions in the game while the game is paused
		else{
			//animation pauses
			anim.speed = 0;
			//if sound effects are off but the game is still paused then all sound is paused and off
			if(Communication.pause == true && MenuButtonFuntion.Sound_Effects == false){
				if(_sound == true){
					_src.Pause();
					_sound = false;
				}
			}
			//if the sound is re enabled when the game is paused.
			//then the sound of the game is activated again
			else{
				if(_sound == false){
					_src.Play();
					_sound = true;
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.collider2D.tag == "Helicopter"){
			// A hit stops the rocket; the hit animation ends by calling Reset_Rocket through
			// RocketHitDeactivate.
			Rocket_Speed = 0;
			HitAnimation.SetActive (true); 
		}
		if(other.collider2D.tag == "ground"){
			Rocket_Speed = 0;
			HitAnimation.SetActive (true); 
		}
	}
	//method to reset the bullets by deactivating it and allocating it to the pack again
	public void Reset_Rocket(){
		gameObject.SetActive(false);
		transform.parent = _Parent.transform;
	}
}
