/*
 * Tracks the aircraft boss's health, health bar, death and mission progress. OnEnable fills the
 * bar, takes t_health from TotalHealth, sets M5_Enemy_Controller.boss and publishes this object in
 * Boss_Aircraft. Trigger hits lower TotalHealth and the bar scale. Update redraws and colours the
 * bar, and when health falls below 1 it shows the coin, starts air_exp and hides child 0. Six
 * unpaused seconds later it sets Communication.Mission_Complete and deactivates itself.
 */
using UnityEngine;

public class Boss_Aircraft_movement : MonoBehaviour {
    
    public GameObject Coin;
    public float TotalHealth;
    public GameObject HealthBar;

    private Animator anim;
    private float t_health;
    private float HealthBar_Scale;
    private AudioSource _src;
    private bool _sound;
    private bool alive;
    private float CoinsTimer = 0;

    /// <summary>
    /// Static and shared: Boss_Heli_Movement and Boss_Tank_Movement also write their own objects
    /// here, so it holds whichever boss was enabled most recently.
    /// </summary>
    public static GameObject Boss_Aircraft;
  

    void OnEnable() {

        // True means still alive. It turns false once the explosion has
        // been triggered.
        alive = true;

        _src = GetComponent<AudioSource>();

        if (MenuButtonFuntion.Sound_Effects) {
            _src.Play();
        }
        else {
            _src.Pause();
        }
        _sound = true;
        HealthBar_Scale = 1;
        HealthBar.transform.localScale = new Vector3(HealthBar_Scale, 1, 1);
        // t_health is the baseline for the colour thresholds, while TotalHealth is lowered by each
        // hit.
        t_health = TotalHealth;
       
        M5_Enemy_Controller.boss = true;
        Boss_Aircraft = gameObject;
        anim = GetComponent<Animator>();
        anim.enabled = true;
        anim.SetBool("air_exp", false);
        Coin.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(true);
    }

    void Update() {
        
        if (!Communication.pause) {

            if (!_sound) {

                if (MenuButtonFuntion.Sound_Effects) {
                    _src.Play();
                    _sound = true;
                }
            }
            
            HealthBar.transform.localScale = new Vector3(Mathf.Clamp(HealthBar_Scale, 0, 1), 1, 1);
            anim.speed = 1;

            // Raises the saved level to 6 only when it is 5 or lower, so a higher level already
            // reached is kept. Clearing enemies_m6 stops this from running again.
            if (Communication.Mission_6) {
                if (TotalHealth < 1) {
                    if (Controlls_Tap_Btn.enemies_m6) {
                        if (PlayerPrefs.GetInt("level") == 5 || PlayerPrefs.GetInt("level") < 5) {
                            PlayerPrefs.SetInt("level", 6);
                            Controlls_Tap_Btn.enemies_m6 = false;
                        }
                    }
                }
            }


            if (!alive) {

                CoinsTimer += Time.deltaTime;

                // CoinsTimer only advances in unpaused frames, so a pause lengthens the six-second
                // wait.
                if (CoinsTimer > 6f) {
                    _src.Play();
                    M5_Enemy_Controller.boss = false;
                    Communication.Mission_Complete = true;
                    gameObject.SetActive(false);
                    CoinsTimer = 0;
                }
            }
        }
        else {
            // With sound effects off, the source was paused in OnEnable, so only the on case needs
            // pausing here.
            if (MenuButtonFuntion.Sound_Effects) {
                if (_sound) {
                    _src.Pause();
                    _sound = false;
                }
            }
            anim.speed = 0;
        }

        // Sits outside the pause check, so a kill is picked up even in a paused frame. Setting
        // alive to false makes this run once per activation.
        if (TotalHealth < 1 && alive) {
            Coin.SetActive(true);
            anim.SetBool("air_exp", true);
            transform.GetChild(0).gameObject.SetActive(false);
            alive = false;
        }

        // Order matters and the last matching rule wins. With t_health 100: above 80 is green,
        // below 50 yellow, below 20 red, and 50 to 80 keeps the last colour set.
        if (TotalHealth > t_health / 1.25f) {
            SpriteRenderer r = HealthBar.GetComponent<SpriteRenderer>();
            r.color = new Color(0, 1, 0, 1);
        }
        if (TotalHealth < t_health / 2) {
            SpriteRenderer r = HealthBar.GetComponent<SpriteRenderer>();
            r.color = new Color(1, 0.920f, 0.016f, 1);
        }
        if (TotalHealth < t_health / 5) {
            SpriteRenderer r = HealthBar.GetComponent<SpriteRenderer>();
            r.color = new Color(1, 0, 0, 1);
        }

	}

    void OnTriggerEnter2D(Collider2D other) {

        if (other.collider2D.tag == "HeliBullet") {

            // The bar scale drops by a fixed step per hit, independent of the damage, so bar
            // length and health can differ. The bar is drawn no shorter than zero.
            TotalHealth -= 2;
            HealthBar_Scale -= 0.01f;

        }
        if (other.collider2D.tag == "HeliBomb") {
            TotalHealth -= 10;
            HealthBar_Scale -= 0.01f;
        }

        if (other.collider2D.tag == "bomb3") {
            TotalHealth -= 30;
            HealthBar_Scale -= 0.01f;
        }

        // Ramming by the helicopter costs 20 health and moves the bar ten times as far as a
        // projectile hit.
        if (other.collider2D.tag == "Helicopter") {
            TotalHealth -= 20;
            HealthBar_Scale -= 0.1f;
        }
    }

    public void stopFireAnim() {
        anim.SetBool("fire", false);
    }

    public void stopExplossionAnim() {
        anim.SetBool("air_exp", false);
    }

    
    /// <summary>
    /// Only acts after death, freezing the explosion animation on its current frame.
    /// </summary>
    public void StopMovement() {
        if (!alive){
            anim.enabled = false;
        
        }
    }
}
