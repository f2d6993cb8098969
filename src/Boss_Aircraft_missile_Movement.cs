/*
 * Moves one pooled missile from the aircraft boss. On enable it restores speed from
 * newMissilesSpeed and copies _Parent's position and rotation. It turns toward heli only when heli
 * lies behind, beyond ±90 degrees. Update flies it along its local x axis and returns it to
 * _Parent once child 0 is no longer rendered. Pausing freezes the animator and keeps the audio in
 * step with the sound setting.
 */
using UnityEngine;

public class Boss_Aircraft_missile_Movement : MonoBehaviour {

    public AudioClip Hit_Snd;
    public GameObject heli;
    public float MissilesSpeed;
    public float newMissilesSpeed;
    public GameObject _Parent;

    private Animator anim;
    private Vector2 movement;
    private AudioSource _src;
    private bool _sound;

	void OnEnable () {

        _src = GetComponent<AudioSource>();

        if (MenuButtonFuntion.Sound_Effects) {
            _src.Play();
        }
        else {
            _src.Pause();
        }
        _sound = true;
        anim = GetComponent<Animator>();
        // Restored each time because a hit sets MissilesSpeed to zero.
        MissilesSpeed = newMissilesSpeed;
        transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
        anim = GetComponent<Animator>();
        anim.SetBool("hit", false);

        movement = ( heli.transform.position - transform.position);
        movement.Normalize();
        float rot_z = Mathf.Atan2(movement.y, movement.x) * Mathf.Rad2Deg;
        // Example: heli straight behind gives 180 and the missile turns to face it. Heli at 30
        // degrees keeps the rotation copied from _Parent.
        if (rot_z < 90 && rot_z  > -90) { }
        else {
            transform.rotation = Quaternion.Euler(0f, 0f, rot_z);
        }


	}
	
	void Update () {

        if (!Communication.pause) {

            anim.speed = 1;

            // Visibility comes from child 0's renderer, so the missile needs at least one child
            // with a renderer. Unity counts any camera here, including the editor scene view.
            if (transform.GetChild(0).renderer.isVisible) {}
            else {
                gameObject.SetActive(false);
                transform.parent = _Parent.transform;
            }

            transform.Translate(Time.deltaTime * MissilesSpeed, 0, 0);
        }
        else {        
            if (Communication.pause) {

                if (!MenuButtonFuntion.Sound_Effects) {

                    if (_sound) {
                        _src.Pause();
                        _sound = false;
                    }

                }
                else {

                    if (!_sound) {

                        _src.Play();
                        _sound = true;

                    }

                }
            }
            anim.speed = 0;
        }
	}
    void OnTriggerEnter2D(Collider2D other) {

        // Stops the missile and starts the hit animation but leaves it active; ResetHeliMissiles
        // deactivates it and returns it to _Parent.
        if (other.collider2D.tag == "Helicopter" || other.collider2D.tag == "ground") {
            MissilesSpeed = 0;
            anim.SetBool("hit", true);
            if (!Communication.pause) {
                if (MenuButtonFuntion.Sound_Effects) {
                    _src.PlayOneShot(Hit_Snd, 1f);
                }
            }
        }

    }

    public void ResetHeliMissiles() {
        anim.SetBool("hit", false);
        gameObject.SetActive(false);
        transform.parent = _Parent.transform;

    }
}
