/*
 * Moves one soldier rocket from its owner's launch point, which is the owner's first child, along
 * the rocket's local y axis. It returns the rocket to the owner's pool once it leaves the screen.
 * On contact with "Helicopter" or "ground", it stops, hides its sprite, detaches, and shows the
 * hit effect. The rocket's own sound and the hit effect's sound follow both the pause state and
 * the sound setting.
 */
using UnityEngine;

public class SoldierArmyMovement : MonoBehaviour {

	public float RocketSpeed;
	public float newRocketSpeed;
	public GameObject HitAnimation;
	public GameObject _Parent;
	SoldierArmyController controller;
	/// <summary>
	/// True while the sounds are considered playing. This is the opposite of the paused-flag
	/// convention used by the explosion scripts.
	/// </summary>
	bool _sound;
	AudioSource _src;
	AudioSource _src2;
	SpriteRenderer sprt_rndr;

	void OnEnable () 
	{
		sprt_rndr = transform.GetChild(0).GetComponent<SpriteRenderer>();
		// Re-enables the sprite, because a hit disabled it.
		sprt_rndr.enabled = true;
		
		_src = GetComponent<AudioSource>();
		_src2 = HitAnimation.GetComponent<AudioSource>();
		
		if (!MenuButtonFuntion.Sound_Effects) 
		{	
			_src.Pause();
			// playOnAwake decides whether the hit effect's sound starts when that effect is
			// activated on impact.
			_src2.playOnAwake = false;
		}
		else
		{
			_src.Play();
			_src2.playOnAwake = true;
		}
		
		_sound = true;
		
		RocketSpeed = newRocketSpeed;
		transform.position = _Parent.transform.GetChild(0).position;
		transform.rotation = _Parent.transform.GetChild(0).rotation;
		
		controller = _Parent.GetComponent<SoldierArmyController>();
		HitAnimation.SetActive (false);
	}

	void Update () {

		// While paused, the rocket stops moving.
		if (!Communication.pause)
		{
			// The screen margins are 10 units to the left and above, and 8 units below and to the
			// right. Set_Rocket deactivates the rocket, so Update stops on the following frames.
			if (transform.position.x < Camera.main.transform.position.x - 10f || transform.position.y > Camera.main.transform.position.y + 10f) 
			{
				controller.Set_Rocket(gameObject);
			}
			
			else if (transform.position.y < Camera.main.transform.position.y - 8f || transform.position.x > Camera.main.transform.position.x + 8f) 
			{
				controller.Set_Rocket(gameObject);
			}

			transform.Translate (0, Time.deltaTime * RocketSpeed , 0);
		}
		// Sound follows the pause and the sound setting, paused or not.
		{
			if (Communication.pause || !MenuButtonFuntion.Sound_Effects)
			{
				if(_sound)
				{
					_src.Pause();
					_src2.Pause();
					_sound = false;
				}
			}
			else
			{
				if (!_sound) 
				{
					_src.Play();
					_src2.Play();
					_sound = true;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.collider2D.tag == "Helicopter" || other.collider2D.tag == "ground")	
		{
			RocketSpeed = 0;
			sprt_rndr.enabled = false;
			// Detaching lets the hit effect stay where the impact happened instead of following
			// the soldier.
			transform.parent = null;
			HitAnimation.SetActive (true);
		}
	}

	/// <summary>
	/// Returns this rocket to its owner's pool after the hit effect.
	/// </summary>
	public void Reset_SA()
	{
		controller.Set_Rocket (gameObject);
	}
}
