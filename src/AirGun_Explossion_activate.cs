/*
 * Tracks an air gun's health, starting from the shared game info, and lowers it on trigger
 * contacts according to the other collider's tag. Each frame it tints the health bar from that
 * health and shows the explosion and coin objects once health reaches zero or below. Damage values
 * are copied on enable, so later changes to them apply only from the next enable. The audio source
 * is started or paused to follow the pause and sound settings, and _sound records which state was
 * last applied.
 */
using UnityEngine;

public class AirGun_Explossion_activate : MonoBehaviour {

	public GameObject Coin;
	public float Total_Enemy_Health;
	public GameObject AirGun_Explossion;
	public GameObject HealthBar;
	bool _sound = false;
	AudioSource _src;
	
	float Heli_Bullet_Damage;
	int  Heli_Missile_Damage,Heli_Missile2_Damage;
	
	void OnEnable(){
		Heli_Bullet_Damage = GameInformation.InfoControl.Heli_Bullet_Damage;
		Heli_Missile_Damage = GameInformation.InfoControl.Heli_Missile_Damage;
		Heli_Missile2_Damage = GameInformation.InfoControl.Heli_Missile2_Damage;
		
		_src = transform.GetComponent <AudioSource> ();
		if (MenuButtonFuntion.Sound_Effects == false)
			_src.playOnAwake = false;
		else
			_src.playOnAwake = true;
		
		// Starts as "playing", so Update calls Play only after it has first paused the source.
		_sound = true;
		
		Total_Enemy_Health = GameInformation.InfoControl.AirGun_Health;
		AirGun_Explossion.SetActive (false);
		Coin.SetActive (false);

	}
	
	void Update () {
		if (Communication.pause == false && MenuButtonFuntion.Sound_Effects == true) {
			if (_sound == false) {
				
				_src.Play ();
				_sound = true;
				
			} 
		} else {
			if (_sound == true) {
				
				_src.Pause ();
				_sound = false;
			}
		}
		//Parameters based on Health
		if(Total_Enemy_Health == GameInformation.InfoControl.AirGun_Health){
			//Set Color : Green
			var sprite= HealthBar.GetComponent<SpriteRenderer>();
			sprite.color = new Color(0,1,0,1);
		}
		// The checks run in order, so the last match wins. With AirGun_Health 100 the bar is green
		// at 100, yellow below 50 and red below 10.
		if(Total_Enemy_Health < GameInformation.InfoControl.AirGun_Health/2){
			//Set Color : Yellow
			var sprite= HealthBar.GetComponent<SpriteRenderer>();
			sprite.color = new Color(1,0.92f,0.016f,1);
		}
		
		if(Total_Enemy_Health < 10){
			//Set Color : Red
			
			
			var sprite= HealthBar.GetComponent<SpriteRenderer>();
			sprite.color = new Color(1,0,0,1);
		}
		if( Total_Enemy_Health == 0  || Total_Enemy_Health < 0){
			//Set Active Explossion
			//Activate Aircraft explossion
			AirGun_Explossion.SetActive(true);
			Coin.SetActive(true);
		}
	}
	
	
	//Override the Collision Function
	void OnTriggerEnter2D(Collider2D other) {

	    
		// Once health is at or below zero, any further contact just clamps it to zero.
		if ( Total_Enemy_Health > 0 )	{
			if ( other.collider2D.tag == "Helicopter" )	{
				Total_Enemy_Health -= 25.0f;
			}
			
			if ( other.collider2D.tag == "HeliBullet" )		{
				Total_Enemy_Health -= Heli_Bullet_Damage;
			}
			
			if ( other.collider2D.tag == "HeliBomb" )	{
				
				Total_Enemy_Health -= Heli_Missile_Damage;
			}
			if ( other.collider2D.tag == "HeliBomb2" )		{
				
				Total_Enemy_Health -= Heli_Missile2_Damage;
			}
			if ( other.collider2D.tag == "bomb3" )		{
				
				Total_Enemy_Health = 0;
			}
		} else {
			Total_Enemy_Health = 0;
		}
	}	
}
