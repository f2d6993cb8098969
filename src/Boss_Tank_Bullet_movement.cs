/*
 * Moves one pooled tank bullet. On enable it takes newBossBulletsSpeed, copies _Parent's position
 * and rotation and clears the hit flag. Update pushes it along its local right axis and returns it
 * to _Parent once child 0 is no longer rendered. A Helicopter or ground hit stops it and plays the
 * hit animation; ResetHeliBossBulletss then deactivates and re-parents it.
 */
using UnityEngine;

public class Boss_Tank_Bullet_movement : MonoBehaviour {

    public AudioClip Hit_Snd;
    public float BossBulletsSpeed;
    public float newBossBulletsSpeed;
    public GameObject _Parent;

    private Animator anim;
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

        BossBulletsSpeed = newBossBulletsSpeed;

        transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
        anim = GetComponent<Animator>();
        anim.SetBool("hit", false);
    }
	
	void Update () {

        if (!Communication.pause) {

            // _src.Play restarts the audio after a pause only when sound effects are on; _sound
            // records whether the source is meant to be playing.
            if (!_sound && MenuButtonFuntion.Sound_Effects) {
                _src.Play();
                _sound = true;
            }

            if (transform.GetChild(0).renderer.isVisible) { }

            else {
                gameObject.SetActive(false);
                transform.parent = _Parent.transform;


            }
            // Translate applies the offset in local space, so the bullet flies along the rotation
            // copied from _Parent.
            transform.Translate(Vector2.right * Time.deltaTime * BossBulletsSpeed);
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

    void OnTriggerEnter2D(Collider2D other){
       
        if (other.collider2D.tag == "Helicopter" || other.collider2D.tag == "ground") {
            BossBulletsSpeed = 0;
            anim.SetBool("hit", true);

            if (!Communication.pause) {

                if (MenuButtonFuntion.Sound_Effects) {

                    _src.PlayOneShot(Hit_Snd, 1f);

                }
            }

        }
    }


    public void ResetHeliBossBulletss() {

        anim.SetBool("hit", false);
        gameObject.SetActive(false);
        transform.parent = _Parent.transform;

    }

}
