/*
 * Runs the tank boss: health, health bar, a gunner animation every ten seconds, death and mission
 * progress. OnEnable restores the sprite, three children, a full bar and the animator flags,
 * records t_health and registers the tank as the current boss. While unpaused, Update colours the
 * bar. When health drops below 1 it shows the coin and starts tank_exp, and six seconds later it
 * sets Communication.Mission_Complete and deactivates. Public methods toggle the static
 * Tank_Boss_activate_fire, end the gunner cycle and hide the tank after its explosion.
 */
using UnityEngine;

public class Boss_Tank_Movement : MonoBehaviour {	
    public GameObject Coin;
    public GameObject HealthBar;
    /// <summary>
    /// Static, so every instance shares one value; only Boss_TankGunner_Bullets_Activate and
    /// Boss_TankGunner_Bullets_Deactivate set it here.
    /// </summary>
    public static bool Tank_Boss_activate_fire = false;

    public float TotalHealth;
    private float t_health;
    private float HealthBar_Scale;
    private float timer = 0;

    private Animator anim;

    private AudioSource _src;
    private bool _sound;
    private bool alive;
    private float CoinsTimer = 0;
  

    void OnEnable() {
        alive = true;
        // Undoes Boss_Tank_explossion, which hides the sprite and children 0 to 2, so the tank
        // needs at least three children.
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);

        _src = GetComponent<AudioSource>();

        if (MenuButtonFuntion.Sound_Effects) {
            _src.Play();
        }
        else {
            _src.Pause();
        }

        _sound = true;

        M5_Enemy_Controller.boss = true;
        Boss_Aircraft_movement.Boss_Aircraft = gameObject;
        HealthBar_Scale = 1;
        HealthBar.transform.localScale = new Vector3(HealthBar_Scale, 1, 1);
        t_health = TotalHealth;
        Coin.SetActive(false);
        anim = GetComponent<Animator>();
        anim.enabled = true;
        anim.SetBool("gunner", false);
        anim.SetBool("tank_exp", false);
        anim.SetBool("fire", false);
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

            if (Communication.Mission_8) {
                if (TotalHealth < 1) {
                    if (Controlls_Tap_Btn.enemies_m8) {
                        // Raises the saved level to 8 only when it is 7 or lower; clearing
                        // enemies_m8 makes this run once.
                        if (PlayerPrefs.GetInt("level") == 7 || PlayerPrefs.GetInt("level") < 7) {
                            PlayerPrefs.SetInt("level", 8);
                            Controlls_Tap_Btn.enemies_m8 = false;
                        }
                    }
                }
            }

            timer += Time.deltaTime;
            // Counts only unpaused frames. Boss_TankGunner_Bullets_Deactivate also zeroes timer,
            // so the next gunner cycle starts ten seconds after the last one ended.
            if (timer > 10f) {
                anim.SetBool("gunner", true);
                timer = 0;
            }

            // Inside the unpaused branch, so a kill made during a pause is handled on resume;
            // alive makes it run once.
            if (TotalHealth < 1 && alive) {
                Coin.SetActive(true);
                anim.SetBool("tank_exp", true);
                alive = false;
            }

            if (!alive) {

                CoinsTimer += Time.deltaTime;
                print(CoinsTimer);
                if (CoinsTimer > 6f) {
                    M5_Enemy_Controller.boss = false;
                    Communication.Mission_Complete = true;
                    gameObject.SetActive(false);
                    CoinsTimer = 0;
                }
            }
            // Last match wins. With t_health 200: above 160 is green, below 100 yellow, below 40
            // red, and 100 to 160 keeps the previous colour.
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
		else {
            if (MenuButtonFuntion.Sound_Effects) {

                if (_sound) {
                    _src.Pause();
                    _sound = false;
                }
            }

            anim.speed = 0;
        }
      

    }

    void OnTriggerEnter2D(Collider2D other){
		
		if (other.collider2D.tag == "HeliBullet") {
            TotalHealth -=  2 ;
            // A bullet moves the bar by 0.001, a tenth of the bomb step, so after many bullet hits
            // the bar stays far longer than health warrants.
            HealthBar_Scale -= 0.001f ;
		
		}
		if(other.collider2D.tag == "HeliBomb"){
			TotalHealth -= 10 ;
			HealthBar_Scale -= 0.01f ;
		}
		
		if(other.collider2D.tag == "bomb3"){
			TotalHealth -= 30 ;
			HealthBar_Scale -= 0.01f ;
		}
		
		if(other.collider2D.tag == "Helicopter"){
			TotalHealth -= 20 ;
			HealthBar_Scale -= 0.02f ;
		}
		
	}
	
	public void Boss_TankGunner_Bullets_Activate(){
		Tank_Boss_activate_fire = true;
	}
	
	/// <summary>
	/// Zeroes timer so the ten-second gunner interval restarts from here, and drops the shared fire
	/// flag.
	/// </summary>
	public void Boss_TankGunner_Bullets_Deactivate(){
        timer = 0;
		anim.SetBool("gunner",false);
		Tank_Boss_activate_fire = false ;
	}
    
   public void Boss_Tank_Gun_flame() {
        anim.SetBool("fire", false);
    }

    /// <summary>
    /// Clears M5_Enemy_Controller.boss at once and hides the sprite and children. The object stays
    /// active, so Update's six-second countdown can still finish and set Mission_Complete.
    /// </summary>
    public void Boss_Tank_explossion() {
        M5_Enemy_Controller.boss = false; 
        anim.SetBool("tank_exp", false);
        anim.enabled = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only after death, freezing the animator on its current frame.
    /// </summary>
    void Stopmeovemnt() {
        if (!alive) {
            anim.enabled = false;
        
        }
    }
}
