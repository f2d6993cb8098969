/*
 * Flies one pooled tank missile in two phases. On enable it copies _Parent's position and
 * rotation. If Heli is active and the game is not paused, it sets TurningPoint 1.5 units below
 * Heli. Update climbs along local y while below that height. Once above it, HeliDetected hands
 * movement to FixedUpdate, which eases the rotation toward 90 degrees and moves at double speed.
 * Leaving the camera bounds or calling Reset_Rocket deactivates it and re-parents it under
 * _Parent.
 */
using UnityEngine;

public class Boss_Tank_Missile_movement : MonoBehaviour {
    public AudioClip Hit_Snd;
    public GameObject Heli;
    public float Rocket_Speed;
    public float newRocket_Speed;

    public float TurningPoint;

    private Vector2 movement;

    private bool HeliDetected;
    private bool IsAtTurningPoint;

    public GameObject _Parent;
    private AudioSource _src;
    private bool _sound;
    private Animator anim;
	void OnEnable () {

        _src = GetComponent<AudioSource>();

        if (MenuButtonFuntion.Sound_Effects) {
            _src.Play();
        }
        else {
            _src.Pause();
        }

        _sound = true;
        HeliDetected = false;
        IsAtTurningPoint = false;

	  
            Rocket_Speed = newRocket_Speed ;

            transform.position = _Parent.transform.position;
            transform.rotation = _Parent.transform.rotation;
            anim = GetComponent<Animator>();
            anim.SetBool("hit", false);

            if (Heli.activeSelf == true && !Communication.pause) {
                // When Heli is inactive or the game is paused, TurningPoint keeps its current
                // value, the Inspector's or the previous launch's.
                TurningPoint = Heli.transform.position.y - 1.5f;
            }

        
        
    }

    void Update() {

        if (!Communication.pause) {

            if (!_sound && MenuButtonFuntion.Sound_Effects) {
                _src.Play();
                _sound = true;
            }

            // The bounds are uneven: 10 units left of or above the camera, 5.5 units below it or
            // to its right.
            if (transform.position.x < Camera.main.transform.position.x - 10 || transform.position.y > Camera.main.transform.position.y + 10) {
                gameObject.SetActive(false);
                transform.parent = _Parent.transform;


            }

            if (transform.position.y < Camera.main.transform.position.y - 5.5f || transform.position.x > Camera.main.transform.position.x + 5.5f) {
                gameObject.SetActive(false);
                transform.parent = _Parent.transform;


            }

            // Both tests are strict, so a missile exactly at TurningPoint neither climbs nor
            // latches that frame.
            if (transform.position.y < TurningPoint) {
                transform.Translate(0, Rocket_Speed * Time.deltaTime, 0);
            }
            if (transform.position.y > TurningPoint) {
                // Latches once per launch; OnEnable clears HeliDetected and IsAtTurningPoint.
                if (!IsAtTurningPoint) {
                    HeliDetected = true;
                    IsAtTurningPoint = true;
                    Vector2 _pos = transform.position;
                    Vector2 _target = Heli.transform.position;
                    movement = _target - _pos;

                }
            }
        }
        else {
            if (MenuButtonFuntion.Sound_Effects) {

                if (_sound) {
                    _src.Pause();
                    _sound = false;
                }
            
            }
        }

	}
    private float turnSpeed = 7f;
    void FixedUpdate() {
        if (HeliDetected && !Communication.pause) {
            movement.Normalize();
            // The Slerp factor turnSpeed × deltaTime sets how much of the remaining turn is
            // covered each step; with a 0.02 s fixed step that is 0.14.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, 0f, 90f), turnSpeed * Time.deltaTime);
            // At 90 degrees, local y points along world -x, so the missile ends up moving left at
            // twice Rocket_Speed.
            transform.Translate(0, Rocket_Speed * Time.deltaTime * 2, 0);
            
        }
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.collider2D.tag == "Helicopter" || other.collider2D.tag == "ground") {
            // Both Update and FixedUpdate multiply by Rocket_Speed, so zeroing it stops both
            // phases.
            Rocket_Speed = 0;
            anim.SetBool("hit", true);
            if (!Communication.pause) {
                if (MenuButtonFuntion.Sound_Effects) {

                    _src.PlayOneShot(Hit_Snd, 1f);

                }
            }
        }
    }

    public void Reset_Rocket() {
        anim.SetBool("hit", false);
        gameObject.SetActive(false);
        transform.parent = _Parent.transform;
        
    }

 
}
