/*
 * Flies one pooled helicopter bomb toward the enemy picked by tapping. It is taken from and
 * returned to the HeliBombController on its _Parent, and each enable resets speed, pose and audio
 * from that parent. While unpaused it flies right until it passes the target's x, then turns
 * vertical toward an aircraft, the boss, or the ground until a trigger hit stops it. Its two audio
 * sources follow the game pause and the sound setting.
 */
using UnityEngine;

public class Bomb_movement_byTap_enemy : MonoBehaviour
{
    public float Speed;
    public float newSpeed;
    public GameObject HitAnimation;
    public float turnSpeed;
    public float Bomb_TPoint;
    public GameObject _Parent;
    HeliBombController controller;
    GameObject[] enemies;
    bool isEnemy;
    Vector2 movement;

    bool _sound;
    AudioSource _src;
    AudioSource _src2;
    SpriteRenderer sprt_rndr;

    /// <summary>
    /// Shared with Tap_selection, which sets it on each valid tap; Update reads its x every
    /// unpaused frame, so it has to hold an object while any bomb is active.
    /// </summary>
    public static GameObject TapSelectedEnemy;

    void OnEnable()
    {
        sprt_rndr = GetComponent<SpriteRenderer>();
        sprt_rndr.enabled = true;
        _src = GetComponent<AudioSource>();
        _src2 = HitAnimation.GetComponent<AudioSource>();
        if (!MenuButtonFuntion.Sound_Effects)
        {
            _src.Pause();
            // playOnAwake on the hit effect's source decides whether it sounds when HitAnimation
            // is activated later.
            _src2.playOnAwake = false;
        }
        else
        {
            _src.Play();
            _src2.playOnAwake = true;
        }
        // Marks audio as playing so Update calls Pause or Play only when the state changes, not
        // every frame.
        _sound = true;
        Speed = newSpeed;
        transform.position = _Parent.transform.position;
        transform.rotation = _Parent.transform.rotation;
        controller = _Parent.GetComponent<HeliBombController>();
        HitAnimation.SetActive(false);
    }

    void Update()
    {
        if (!Communication.pause)
        {
            if (transform.position.x < Camera.main.transform.position.x - 10 || transform.position.x > Camera.main.transform.position.x + 10)
            {
                // Returns the bomb to the pool, which also deactivates it unless the pool is
                // already full.
                controller.Set_Bomb(this.gameObject);
                transform.parent = _Parent.transform;
            }

            else if (transform.position.y < Camera.main.transform.position.y - 10 || transform.position.y > Camera.main.transform.position.y + 10)
            {
                controller.Set_Bomb(this.gameObject);
                transform.parent = _Parent.transform;
            }

            Bomb_TPoint = TapSelectedEnemy.transform.position.x;

            if (transform.position.x < Bomb_TPoint)
            {
                transform.Translate(Time.deltaTime * Speed, 0, 0);
            }

            else if (transform.position.x > Bomb_TPoint)
            {
                // Once past the target x the bomb turns vertical: down when above the aircraft or
                // boss, up when below it, and down when neither is present.
                if (Communication.Aircraft)
                {
                    if (transform.position.y > Communication.Aircraft_tp.transform.position.y)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0, -90);
                        // Translate uses local space, so after either turn this step moves the
                        // bomb one unit per second toward world negative x, back toward the target
                        // it just passed.
                        transform.Translate(Vector2.up * Time.deltaTime * -1);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(0f, 0, 90);
                        transform.Translate(Vector2.up * Time.deltaTime * 1);
                    }
                }
                else if (M5_Enemy_Controller.boss)
                {
                    if (transform.position.y > Boss_Aircraft_movement.Boss_Aircraft.transform.position.y)
                    {
                        transform.rotation = Quaternion.Euler(0f, 0, -90);
                        transform.Translate(Vector2.up * Time.deltaTime * -1);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(0f, 0, 90);
                        transform.Translate(Vector2.up * Time.deltaTime * 1);
                    }
                }
                else
                {
                    transform.rotation = Quaternion.Euler(0f, 0, -90);
                    transform.Translate(Vector2.up * Time.deltaTime * -1);
                }
                // In local space this 2×Speed step moves the bomb straight down after the -90 turn
                // and straight up after the +90 turn.
                transform.Translate(Speed * Time.deltaTime * 2, 0, 0);
            }
        }
        
        if (Communication.pause || !MenuButtonFuntion.Sound_Effects)
        {
            if (_sound)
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

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.collider2D.tag == "Enemy")
        {
            Speed = 0;
            sprt_rndr.enabled = false;
            HitAnimation.SetActive(true);
        }

        if (other.collider2D.tag == "ground")
        {
            Speed = 0;
            sprt_rndr.enabled = false;
            HitAnimation.SetActive(true);
        }
    }

    public void ResetHeliBombs()
    {
        controller.Set_Bomb(this.gameObject);
        transform.parent = _Parent.transform;
    }
}
