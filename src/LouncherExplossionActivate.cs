/*
 * Tracks a launcher's health, starting from the shared game info, and subtracts damage on trigger
 * contacts according to tag. Each frame it colours the health bar from that health and shows the
 * explosion and coin once health reaches zero or below. Damage values are copied on enable, so
 * changes apply only from the next enable. The audio source follows the pause and sound settings,
 * with _sound true meaning it was last paused.
 */
using UnityEngine;

public class LouncherExplossionActivate : MonoBehaviour {


	public GameObject Coin;
	public float Total_Enemy_Health;
	public GameObject LouncherExplossion;
	public GameObject HealthBar;

	AudioSource _src;
	bool _sound = false;

	float Heli_Bullet_Damage;
	int  Heli_Missile_Damage,Heli_Missile2_Damage;
	// Use this for initialization
	void OnEnable () {
		Coin.SetActive (false);
		Heli_Bullet_Damage = GameInformation.InfoControl.Heli_Bullet_Damage;
		Heli_Missile_Damage = GameInformation.InfoControl.Heli_Missile_Damage;
		Heli_Missile2_Damage = GameInformation.InfoControl.Heli_Missile2_Damage;
		
		_src = GetComponent <AudioSource> ();
		if (MenuButtonFuntion.Sound_Effects == true) {
						_src.Play ();
			// With sound on, the source is playing and _sound is false, so Update does nothing
			// until a pause. With sound off, the source is paused and _sound is true.
			_sound = false;
				}
		else {
						_src.Pause ();
			_sound = true;
		}

		Total_Enemy_Health = GameInformation.InfoControl.Louncher_Health;
		LouncherExplossion.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (Communication.pause == false && MenuButtonFuntion.Sound_Effects == true) {
			if (_sound == true) {

				_src.Play ();
				_sound = false;
				
			} 
		} else {
				if (_sound == false) {

								_src.Pause ();
								_sound = true;
				}
		}
		//Parameters based on Health
		if (Total_Enemy_Health == GameInformation.InfoControl.Louncher_Health) {
			//Set Color : Green
			var sprite = HealthBar.GetComponent<SpriteRenderer> ();
			sprite.color = new Color (0, 1, 0, 1);
		}
		// The last matching check wins. With Louncher_Health 60 the bar is green at 60, yellow
		// below 30 and red below 10.
		if (Total_Enemy_Health < GameInformation.InfoControl.Louncher_Health / 2) {
			//Set Color : Yellow
			var sprite = HealthBar.GetComponent<SpriteRenderer> ();
			sprite.color = new Color (1, 0.92f, 0.016f, 1);
		}
		
		if (Total_Enemy_Health < 10) {
			//Set Color : Red
			
			
			var sprite = HealthBar.GetComponent<SpriteRenderer> ();
			sprite.color = new Color (1, 0, 0, 1);
		}
		if (Total_Enemy_Health == 0 || Total_Enemy_Health < 0) {
			//Set Active Explossion
			//Activate Aircraft explossion
			LouncherExplossion.SetActive (true);
			Coin.SetActive (true);
		}
	}
	
	
	//Override the Collision Function
	void OnTriggerEnter2D (Collider2D other) {
		
		
		
		// A helicopter contact costs 25 and bullets and missiles cost the copied damage values.
		// bomb3 empties health, and contacts after death clamp it to zero.
		if (Total_Enemy_Health > 0) {
			if (other.collider2D.tag == "Helicopter") {
				Total_Enemy_Health -= 25.0f;
			}
			
			if (other.collider2D.tag == "HeliBullet") {
				Total_Enemy_Health -= Heli_Bullet_Damage;
			}
			
			if (other.collider2D.tag == "HeliBomb") {
				
				Total_Enemy_Health -= Heli_Missile_Damage;
			}
			if (other.collider2D.tag == "HeliBomb2") {
				
				Total_Enemy_Health -= Heli_Missile2_Damage;
			}
			if (other.collider2D.tag == "bomb3") {
				
				Total_Enemy_Health = 0;
			}
		} else {
			Total_Enemy_Health = 0;		
			}
	}
}
