/*
 * Controls one pooled bomb that drops from its owner's position. The -90 degree rotation turns
 * movement along local x into straight-down movement. After a hit on an Enemy or ground it stops
 * falling, switches on the BombHit3 effect, and drifts instead. Leaving a 10-unit box around the
 * camera, or a reset from the hit effect, returns it to the owning HeliBomb3Controller pool.
 */
using UnityEngine;

public class Bomb3Movement : MonoBehaviour 
{
    public GameObject BombHit3;
    public float Speed;
    public float newSpeed;
    public GameObject _Parent;
	
	private HeliBomb3Controller controller;
	/// <summary>
	/// This is false while the bomb is falling and true after a hit; OnEnable clears it so a reused
	/// bomb falls again.
	/// </summary>
	bool isStoped;
	private bool _sound;
	private AudioSource _src;
	private AudioSource _src2;
    private Animator anim;
    
	void OnEnable()
	{
		_src = GetComponent<AudioSource>();
        _src2 = BombHit3.GetComponent<AudioSource>();
        if (MenuButtonFuntion.Sound_Effects == false){
			_src.Pause();
			_src2.playOnAwake = false;
		}
		else{
			_src.Play();
			_src2.playOnAwake = true;
		}
		_sound = true;
		isStoped = false;
		// This is the hit effect's Animator, not the bomb's own, so pausing the game freezes the
		// explosion animation.
		anim = BombHit3.GetComponent<Animator> ();
		Speed = newSpeed;
		transform.position = _Parent.transform.position;
		transform.rotation = Quaternion.Euler(0,0,-90);
		controller = _Parent.GetComponent<HeliBomb3Controller> ();
        BombHit3.SetActive(false);
	}
	
	void Update ()
	{
        if (!Communication.pause)
        {
            anim.speed = 1f;
			if(!_sound && MenuButtonFuntion.Sound_Effects){_src.Play(); _src2.Play(); _sound = true;}
			if(transform.position.x < Camera.main.transform.position.x-10 || transform.position.x > Camera.main.transform.position.x+10)
			{
				// Set_Bomb3 deactivates the bomb when the pool has room, which stops Update until
				// Get_Bomb3 hands it out again.
				controller.Set_Bomb3(gameObject);
                transform.parent = _Parent.transform;
            }
			else if(transform.position.y < Camera.main.transform.position.y-10 || transform.position.y > Camera.main.transform.position.y+10)
			{
				controller.Set_Bomb3(gameObject);
				transform.parent = _Parent.transform;
			}
			// After a hit the bomb moves opposite its local up at one unit per second. With the
			// -90 degree rotation that direction is world -x, so the bomb drifts left.
			if (isStoped == false)
            {
				transform.Translate(Speed * Time.deltaTime, 0, 0);
			}
			else{
				transform.Translate(Vector2.up * Time.deltaTime * -1);
			}
		}
		else {
            anim.speed = 0f;
			if (Communication.pause == true || MenuButtonFuntion.Sound_Effects == false){
				if(_sound){
					_src.Pause();
					_src2.Pause();
					_sound = false;
				}
			}
			else {
				if(!_sound){
					_src.Play();
					_src2.Play();
					_sound = true;
				}
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Enemy" || other.collider2D.tag == "ground")
		{
			Speed = 0;
			// The sprite is not hidden here; Bomb3_Hit_Explossion hides it when the effect becomes
			// active.
			isStoped = true;
            BombHit3.SetActive(true);
		}
	}
	
	/// <summary>
	/// Called by Bomb3_Hit_Explossion.Bomb3Reset once the effect is done.
	/// </summary>
	public void ResetHeliBomb3 ()
	{
		controller.Set_Bomb3(gameObject);
        transform.parent = _Parent.transform;
    }
}
