using UnityEngine;

public class Ship_RocketMovement : MonoBehaviour {
	//Variables
	public float RocketSpeed;
	public float newRocketSpeed;
	public GameObject HitAnimation;
	public GameObject _Parent;//where the bullet will reset to

	private AudioSource _src;

	private SpriteRenderer _sp; //reference to spriterenderer to control sprites which don't have animations
	/// <summary>
	/// false means the rocket is climbing; it becomes true once y is above 0, and after that the
	/// rocket curves toward -180 degrees.
	/// </summary>
	private bool down;	//bool used to control certain processes that happen after the first one.	

	void OnEnable(){
		_sp = GetComponent<SpriteRenderer>();
		// The sprite is turned back on here so a reused rocket is visible again.
		_sp.enabled = true;
		_src = GetComponent<AudioSource>();
		if(MenuButtonFuntion.Sound_Effects == true){
			_src.Play();
		}
		else{
			_src.Pause();
		}
		down = false;
		// Restores the speed that a hit set to zero.
		RocketSpeed = newRocketSpeed;
		transform.position = _Parent.transform.position;
		transform.rotation = _Parent.transform.rotation;

		HitAnimation.SetActive (false);
		
	}
	
	void Update () {
		if(Communication.pause == false){
			if(transform.position.x < Camera.main.transform.position.x - 10 || transform.position.y > Camera.main.transform.position.y + 10 ){
				gameObject.SetActive(false);
				transform.parent = _Parent.transform;
			}
			//tighter deactivate on y as to combat problems with bullets going offscreen from y
			if(transform.position.y < Camera.main.transform.position.y - 5.5f || transform.position.x > Camera.main.transform.position.x + 5.5f ){
				gameObject.SetActive(false);
				transform.parent = _Parent.transform;
			}
			//checks on what action it should take to account for animations . 
			if(down == false){
				transform.Translate(0,Time.deltaTime*RocketSpeed,0);
			}
			else{
				transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,-180),Time.deltaTime);
				transform.Translate(0,Time.deltaTime*RocketSpeed,0);
			}
			if(down == false){
				// The switch happens once per enable; down stays true until the next OnEnable.
				if(transform.position.y > 0){
					down = true;
				}
			}
		}

	}
	void OnTriggerEnter2D(Collider2D other){
		// On a hit the rocket stops and the hit animation resets it through Ship1HitDeactivate.
		if(other.collider2D.tag == "Helicopter"){
			RocketSpeed = 0;
			_sp.enabled = false;
			HitAnimation.SetActive (true); 
		}
		if(other.collider2D.tag == "ground"){
			RocketSpeed = 0;
			_sp.enabled = false;
			HitAnimation.SetActive (true); 
		}
	}
	//Deactivate and take back to pack
	public void Reset_Ship1Rockets(){
		gameObject.SetActive(false);
		transform.parent = _Parent.transform;
	}
}
