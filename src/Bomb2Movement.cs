/*
 * Controls one pooled helicopter bomb. On enable it restarts at its owner's position, tilted -30
 * degrees, and on each unpaused frame it moves along its local x. When it leaves a 10-unit box
 * around the camera, or when the hit effect calls ResetHeliBomb2, it goes back to its owner's
 * HeliBomb2Controller pool and is parented under the owner again. Touching an Enemy or ground
 * stops it, hides its sprite and shows the hit effect.
 */
using UnityEngine;

public class Bomb2Movement : MonoBehaviour 
{
    public GameObject HitAnimation;
    public float Speed;
    public float newSpeed;
    public GameObject _Parent;
	
	private HeliBomb2Controller controller;
	private Vector3 movement;
	private Animator anim;
	private bool _sound;
	private AudioSource _src;
	private AudioSource _src2;
	private SpriteRenderer sprt_rndr;
	
	void OnEnable()
	{
		sprt_rndr = GetComponent<SpriteRenderer> ();
		sprt_rndr.enabled = true;
		_src = GetComponent<AudioSource>();
		_src2 = HitAnimation.GetComponent<AudioSource> ();
		if(MenuButtonFuntion.Sound_Effects == false){
			_src.Pause();
			_src2.playOnAwake = false;
		}
		else{
			_src.Play();
			_src2.playOnAwake = true;
		}
		_sound = true;
		// Speed is restored from newSpeed on every enable because a hit sets it to 0.
		Speed = newSpeed;
        anim = GetComponent<Animator>();
		transform.position = _Parent.transform.position;
		transform.rotation = Quaternion.Euler(0,0,-30);
		controller = _Parent.GetComponent<HeliBomb2Controller> ();
		HitAnimation.SetActive(false);
	}
	
	void Update ()
	{
		if (!Communication.pause)
		{
			anim.speed = 1f;
			// _sound records whether both audio sources were last played or paused, so each play
			// or pause call happens only once per change.
			if(!_sound && MenuButtonFuntion.Sound_Effects){_src.Play(); _src2.Play(); _sound = true;}
			if(transform.position.x < Camera.main.transform.position.x-10 || transform.position.x > Camera.main.transform.position.x+10)
			{
				// Set_Bomb2 deactivates this object when the pool has room, which stops Update
				// until the bomb is handed out again.
				controller.Set_Bomb2(gameObject);
				transform.parent = _Parent.transform;
			}
			else if(transform.position.y < Camera.main.transform.position.y-10 || transform.position.y > Camera.main.transform.position.y+10)
			{
				controller.Set_Bomb2(gameObject);
				transform.parent = _Parent.transform;
			}
			// Translate works in local space, so the -30 degree tilt turns a positive Speed into a
			// path that is forward and downward.
			transform.Translate(Time.deltaTime * Speed, 0, 0);
		}
		else {
			if (Communication.pause || MenuButtonFuntion.Sound_Effects == false)
			{
				if(_sound)
				{
					_src.Pause();
					_src2.Pause();
					_sound = false;
				}
			}
			else {
				if(!_sound)
				{
					_src.Play();
					_src2.Play();
					_sound = true;
				}
			}
			anim.speed = 0f;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// On a hit the object stays active and hidden while the hit effect plays; the effect later
		// sends it back through ResetHeliBomb2.
		if(other.collider2D.tag == "Enemy" || other.collider2D.tag == "ground")
		{
			Speed = 0;
			sprt_rndr.enabled = false;
            HitAnimation.SetActive(true);
		}
	}
	
	/// <summary>
	/// Called by bomb2_Hit_Explossion.Bomb2Reset when the hit effect finishes.
	/// </summary>
	public void ResetHeliBomb2 ()
	{
		controller.Set_Bomb2(gameObject);
		transform.parent = _Parent.transform;
	}
}
