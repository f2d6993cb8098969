/*
 * Tracks one ship's health. When enabled, it loads damage values and full health from
 * GameInformation.InfoControl, hides the explosion and coin, and snaps to its parent. Update keeps
 * the sound in step with pause and settings, colours the health bar, and shows the explosion and
 * coin once health is zero or below. Trigger hits subtract damage chosen by the other collider's
 * tag.
 */
using UnityEngine;

public class Ship1ExplossionActivate : MonoBehaviour {

	public GameObject Coin;
	public GameObject Ship1Explossion;
	public float Total_Enemy_Health;//total health it accepts
	public GameObject HealthBar;

	private bool _sound;
	private AudioSource _src;
	private float Heli_Bullet_Damage;
	private int Heli_Missile_Damage;
	private int Heli_Missile2_Damage;

	void OnEnable(){
		Heli_Bullet_Damage = GameInformation.InfoControl.Heli_Bullet_Damage;
		Heli_Missile_Damage = GameInformation.InfoControl.Heli_Missile_Damage;
		Heli_Missile2_Damage = GameInformation.InfoControl.Heli_Missile2_Damage;
		_src = GetComponent<AudioSource>();
		if(MenuButtonFuntion.Sound_Effects == false){
			_src.Pause();
		}
		else{
			_src.Play();
		}
		_sound = true;
		Total_Enemy_Health = GameInformation.InfoControl.Ship1_Health;
		Ship1Explossion.SetActive (false);
		Coin.SetActive(false);
		transform.position = transform.parent.gameObject.transform.position;
	}
	void Update(){
		//sound contorl
		if(Communication.pause == true || MenuButtonFuntion.Sound_Effects == false){
			if(_sound == true){
				_src.Pause();
				_sound = false;
			}
		}
		else{
			if(_sound == false){
				_src.Play();
				_sound = true;
			}
		}
		//sets heath to to green
		if(Total_Enemy_Health == GameInformation.InfoControl.Ship1_Health){
			SpriteRenderer sp = 	HealthBar.GetComponent<SpriteRenderer>();
			sp.color = new Color(0,1,0,1);
		}
		//sets health to yellow
		if(Total_Enemy_Health < ( GameInformation.InfoControl.Ship1_Health / 2f )){
			SpriteRenderer sp = 	HealthBar.GetComponent<SpriteRenderer>();
			sp.color = new Color (1,0.92f,0.016f,1);

		}
		//sets health to red
		if(Total_Enemy_Health < 10){
			SpriteRenderer sp = 	HealthBar.GetComponent<SpriteRenderer>();
			sp.color = new Color (1,0,0,1);
		}
		//when enemy healtH reaches zero then activates explosion as coin
		if(Total_Enemy_Health == 0 || Total_Enemy_Health < 0){
				// Reactivated every frame while health stays at or below zero.
				Ship1Explossion.SetActive (true);
				Coin.SetActive(true);
		}

	}


	void OnTriggerEnter2D(Collider2D other){
		// Once health is at or below zero, any further trigger clamps it to exactly 0.
		if(Total_Enemy_Health > 0){
			//reduces health according to what damage it's taken from helicopter
			if(other.collider2D.tag == "Helicopter"){
				Total_Enemy_Health -= 25;
			}
			if(other.collider2D.tag == "HeliBullet"){
				Total_Enemy_Health -= Heli_Bullet_Damage;
			}
			if(other.collider2D.tag == "HeliBomb"){
				Total_Enemy_Health -= Heli_Missile_Damage;
			}
			if(other.collider2D.tag == "HeliBomb2"){
				Total_Enemy_Health -= Heli_Missile2_Damage;
			}
			
			if(other.collider2D.tag == "bomb3"){
				// A bomb3 hit empties health at once, whatever its current value.
				Total_Enemy_Health = 0;
			}
		}
		else{
			Total_Enemy_Health = 0;
		}
		
	}
}
