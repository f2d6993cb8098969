/*
 * Tracks the helicopter boss's health, health bar, death and mission progress. OnEnable fills the
 * bar, records t_health and registers this object as the current boss. Trigger hits lower
 * TotalHealth and the bar scale, and Update colours the bar against t_health. When health drops
 * below 1 it shows the coin, starts heli_expo and hides child 0. After a six-second countdown it
 * sets Communication.Mission_Complete and deactivates itself.
 */
using UnityEngine;

public class Boss_Heli_Movement : MonoBehaviour {
	
	public GameObject coin;
	public float TotalHealth ; 
	public GameObject HealthBar;
	
	private Animator anim;
	private float t_health ;  
	private float HealthBar_Scale;
    private AudioSource _src;
    private bool _sound;
    private bool alive;
    private float CoinsTimer = 0;

    void OnEnable() {
        alive = true;

        // Audio comes from child 0, which is deactivated on death, and that stops this source with
        // it.
        _src = transform.GetChild(0).GetComponent<AudioSource>();

        if (MenuButtonFuntion.Sound_Effects) {
            _src.Play();
        }
        else {
            _src.Pause();
        }
        _sound = true;
        HealthBar_Scale = 1;
		HealthBar.transform.localScale = new Vector3 (HealthBar_Scale,1,1);
		t_health = TotalHealth;
		M5_Enemy_Controller.boss = true;
		// Writes into Boss_Aircraft_movement's static field, so Boss_Aircraft refers to this
		// helicopter while it is the latest boss enabled.
		Boss_Aircraft_movement.Boss_Aircraft = gameObject;
		anim = GetComponent<Animator>();
		anim.SetBool("heli_expo",false);
		anim.enabled = true ;
		coin.SetActive(false);
		transform.GetChild(0).gameObject.SetActive(true);
	}
	
	void Update () {

        if (!Communication.pause) {

            if (!_sound) {

                if (MenuButtonFuntion.Sound_Effects) {
                    _src.Play();
                    _sound = true;
                }
            }

            HealthBar.transform.localScale = new Vector3(Mathf.Clamp(HealthBar_Scale, 0, 1), 1, 1);
            anim.speed = 1;

            if (Communication.Mission_5) {

                if (TotalHealth < 1) {

                    if (Controlls_Tap_Btn.enemies_m5) {

                        // Raises the saved level to 5 only when it is 4 or lower; clearing
                        // enemies_m5 limits this to once.
                        if (PlayerPrefs.GetInt("level") == 4 || PlayerPrefs.GetInt("level") < 4) {
                            PlayerPrefs.SetInt("level", 5);
                            Controlls_Tap_Btn.enemies_m5 = false;
                        }

                    }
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

            anim.speed = 0;
        }

        // The countdown sits outside the Communication.pause branch, so it keeps running while
        // that flag is set.
        if (!alive) {

            CoinsTimer += Time.deltaTime;

            if (CoinsTimer > 6f) {
                
                _src.Play();
                M5_Enemy_Controller.boss = false;
                Communication.Mission_Complete = true;
                gameObject.SetActive(false);
                CoinsTimer = 0;
            }
        }

        if (TotalHealth < 1 && alive) {

            coin.SetActive(true);
	        anim.SetBool ("heli_expo",true);
            transform.GetChild(0).gameObject.SetActive(false);
            alive = false;
        }
      
		// Thresholds are checked in order and the last match wins. With t_health 50: above 40 is
		// green, below 25 yellow, below 10 red.
		if (TotalHealth > t_health / 1.25f) {
			SpriteRenderer r = HealthBar.GetComponent<SpriteRenderer>();
			r.color = new Color(0,1,0,1);
		}
		if (TotalHealth < t_health / 2) {
			SpriteRenderer r = HealthBar.GetComponent<SpriteRenderer>();
			r.color = new Color(1,0.920f,0.016f,1);
		}
		if (TotalHealth < t_health / 5) {
			SpriteRenderer r = HealthBar.GetComponent<SpriteRenderer>();
			r.color = new Color(1,0,0,1);
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D other){	
		
		if (other.collider2D.tag == "HeliBullet") {
            
            TotalHealth -= 2 ;
			HealthBar_Scale -= 0.01f ;
		
		}
		if(other.collider2D.tag == "HeliBomb"){
			TotalHealth -= 10 ;
			HealthBar_Scale -= 0.01f ;
		}
		
		if(other.collider2D.tag == "bomb3"){
			TotalHealth -= 30 ;
			HealthBar_Scale -= 0.01f ;
		}
		
		// Contact with the helicopter costs 20 health and a bar step of 0.1, against 0.01 for the
		// projectile hits.
		if(other.collider2D.tag == "Helicopter"){
			TotalHealth -= 20 ;
			HealthBar_Scale -= 0.1f ;
		}
		
	}

    public void stopExplossionAnim()
    {
        anim.SetBool("heli_expo", false);
    }

    /// <summary>
    /// Disables the animator only after death, holding the explosion on its current frame.
    /// </summary>
    public void StopMovement() {
        if (!alive) {
            anim.enabled = false;
        
        }
    }
}
