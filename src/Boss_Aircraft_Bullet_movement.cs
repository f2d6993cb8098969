/*
 * Drives one pooled bullet fired by the aircraft boss. On enable it jumps to _Parent's position
 * and rotation, sets fire on the Animator of _Parent's grandparent, and looks for the object
 * tagged Helicopter to aim at. Update moves it along its local x axis until it leaves an 8-unit
 * band either side of the camera. It then deactivates and re-parents under _Parent so it can be
 * fired again. While paused, only its audio is kept in step with the sound-effects setting, using
 * the _sound flag.
 */
using UnityEngine;

public class Boss_Aircraft_Bullet_movement : MonoBehaviour {

    public AudioClip Hit_Snd;
    public float BulletSpeed;
    public GameObject _Parent;

    private Animator anim;
    private Vector2 movement;
    private GameObject heli;
    private Animator aircraft_anim;
    private AudioSource _src;
    private bool _sound;

    void OnEnable() {

        GetComponent<SpriteRenderer>().enabled = true;
        _src = GetComponent<AudioSource>();

        if (MenuButtonFuntion.Sound_Effects) {
            _src.Play();
        }
        else {
            _src.Pause();
        }

        _sound = true;

        // Reset on every activation because a hit sets BulletSpeed to zero.
        BulletSpeed = 10;
        // Reads the Animator two levels above _Parent, so _Parent must sit at least that deep in
        // the hierarchy or this chain throws.
        aircraft_anim = _Parent.transform.parent.transform.parent.GetComponent<Animator>();
        aircraft_anim.SetBool("fire", true);
        transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
        anim = GetComponent<Animator>();
        anim.SetBool("bullet_Hit", false);

        heli = GameObject.FindGameObjectWithTag("Helicopter");
        movement = (heli.transform.position - transform.position);  
        movement.Normalize();

        // Angle of the aim direction in degrees, from -180 to 180. Only targets behind, beyond
        // ±120, turn the bullet: a helicopter straight left gives 180 and the bullet turns to face
        // it, while one at 45 degrees leaves the rotation copied from _Parent.
        float rot_z = Mathf.Atan2(movement.y, movement.x) * Mathf.Rad2Deg;

        if (rot_z < 120 && rot_z > -120) { }
        else {
            transform.rotation = Quaternion.Euler(0f, 0f, rot_z);
        }

    }

    void Update() {

        if (!Communication.pause) {

            // Only the horizontal distance from the camera is checked; a bullet far above or below
            // stays active.
            if (transform.position.x < Camera.main.transform.position.x - 8) {
                gameObject.SetActive(false);
                transform.parent = _Parent.transform;
            }

            if (transform.position.x > Camera.main.transform.position.x + 8) {
                gameObject.SetActive(false);
                transform.parent = _Parent.transform;
            }

            // Translate works in local space, so the bullet travels along whatever rotation it was
            // given on enable.
            transform.Translate(Time.deltaTime * BulletSpeed, 0, 0);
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

        }

    }


    void OnTriggerEnter2D(Collider2D other){

        // A Helicopter hit hides the sprite as well, while a ground hit leaves it visible during
        // the hit animation. In both cases the bullet stays active until ResetHeliBullets runs.
        if (other.collider2D.tag == "Helicopter") {
            BulletSpeed = 0;
            anim.SetBool("bullet_Hit", true);
            GetComponent<SpriteRenderer>().enabled = false;

            if (!Communication.pause) {

                if (MenuButtonFuntion.Sound_Effects) {

                    _src.PlayOneShot(Hit_Snd, 1f);

                }
            }

        }
        else if (other.collider2D.tag == "ground") {

            BulletSpeed = 0;
            anim.SetBool("bullet_Hit", true);

            if (!Communication.pause) {
                if (MenuButtonFuntion.Sound_Effects) {
                    _src.PlayOneShot(Hit_Snd, 1f);

                }

            }
        }

    }

    /// <summary>
    /// Clears the hit flag, deactivates the bullet and re-parents it under _Parent, so it rejoins
    /// the pool ready for the next OnEnable.
    /// </summary>
    public void ResetHeliBullets() {

        anim.SetBool("bullet_Hit", false);
        gameObject.SetActive(false);
        transform.parent = _Parent.transform;

    }

}
