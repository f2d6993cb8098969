/*
 * Flies one boss-tank rocket upward along its local axis, starting from _Parent's position and
 * rotation, with its speed and hit animation reset on each enable. Once its first child's renderer
 * is no longer seen by any camera, it deactivates and parents itself back under _Parent. A
 * Helicopter or ground trigger stops it and sets the hit animation. Its sound pauses with the game
 * and resumes on unpause if effects are on.
 */
using UnityEngine;

public class Boss_Tank_rocket_movement : MonoBehaviour {
	
	public AudioClip Hit_Snd;
	public float BossTankRocketSpeed;
	public float newBossTankRocketSpeed;
	public GameObject _Parent;
	private Animator anim;
	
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
		BossTankRocketSpeed = newBossTankRocketSpeed;
		transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
		anim = GetComponent<Animator>();
		anim.SetBool("hit", false);
	}
	void Update () {
		if(!Communication.pause){
			if(!_sound && MenuButtonFuntion.Sound_Effects){_src.Play();_sound = true;}
			// isVisible stays true while any camera renders that child, so the rocket is recalled
			// only once it is off every view.
			if(transform.GetChild(0).renderer.isVisible)
            {
            }else{
				 gameObject.SetActive(false);
				 transform.parent = _Parent.transform;
			 }
			transform.Translate(Vector2.up * Time.deltaTime * BossTankRocketSpeed);
		}else{if(MenuButtonFuntion.Sound_Effects){if(_sound){_src.Pause();_sound = false;}}}
	}

	void OnTriggerEnter2D (Collider2D other){

		if(other.collider2D.tag == "Helicopter"||other.collider2D.tag == "ground"){
			BossTankRocketSpeed = 0;
			anim.SetBool("hit", true);
			if(!Communication.pause && MenuButtonFuntion.Sound_Effects){
					_src.PlayOneShot(Hit_Snd, 1.0F);				
			}
		}
	}
	
	/// <summary>
	/// Sends the rocket back under _Parent, inactive, with the hit flag cleared.
	/// </summary>
	public void ResetHeliBossTankRockets(){
		anim.SetBool("hit", false);
		gameObject.SetActive(false);
		transform.parent = _Parent.transform;
	}
}
