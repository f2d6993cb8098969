/*
 * Tracks one tank's health. OnEnable restores it to Tank_Health and caches the weapon damage
 * values. OnTriggerEnter2D subtracts damage according to the tag of what hit it. Update sets the
 * health bar color and, at zero or below, shows the explosion and the coin.
 */
using UnityEngine;

public class TankHitAnimation : MonoBehaviour {
	
		public GameObject Coin;
		public float Total_Enemy_Health;
		public GameObject Tank_Explossion;
		public GameObject HealthBar;
		private bool _sound;
		private AudioSource _src;
		private float Heli_Bullet_Damage;
		private int Heli_Missile_Damage;
		private int Heli_Missile2_Damage;
	
		void OnEnable () {
			Coin.SetActive(false);
			Heli_Bullet_Damage = GameInformation.InfoControl.Heli_Bullet_Damage;
			Heli_Missile_Damage = GameInformation.InfoControl.Heli_Missile_Damage;
			Heli_Missile2_Damage = GameInformation.InfoControl.Heli_Missile2_Damage;
			_src = GetComponent<AudioSource>();
			if(!MenuButtonFuntion.Sound_Effects)
			{
					_src.Pause();
			}
			else{
					_src.Play();	
			}
			_sound = true;
			Total_Enemy_Health = GameInformation.InfoControl.Tank_Health;
			Tank_Explossion.SetActive(false);
			
	}
	
	// Update is called once per frame
	void Update () {
			// Pauses the sound once while the game is paused or muted, and resumes it once when
			// neither holds. _sound stores the last state, so Play and Pause are not called every
			// frame.
			if(Communication.pause || !MenuButtonFuntion.Sound_Effects)
			{
					if(_sound)
					{
							_src.Pause();
							_sound = false;
					}
			}
			else if(!_sound)
			{
					_src.Play();
					_sound = true;
			}
			// Green above Tank_Health - 10, yellow below it, red below a quarter, since the red
			// check comes last and overrides yellow. For example, with Tank_Health 100: health 95
			// is green, 80 is yellow, 20 is red, and exactly 90 keeps its previous color.
			if(Total_Enemy_Health > GameInformation.InfoControl.Tank_Health - 10)
			{
					SpriteRenderer sprt_rndr = HealthBar.GetComponent<SpriteRenderer>();
					sprt_rndr.color = new Color(0.0f,1.0f,0.0f,1.0f);		
			}
			if(Total_Enemy_Health < GameInformation.InfoControl.Tank_Health - 10)
			{
					SpriteRenderer sprt_rndr = HealthBar.GetComponent<SpriteRenderer>();
					sprt_rndr.color = new Color(1.0f,0.92f,0.016f,1.0f);		
			}	
			if(Total_Enemy_Health < GameInformation.InfoControl.Tank_Health / 4)
			{
					SpriteRenderer sprt_rndr = HealthBar.GetComponent<SpriteRenderer>();
					sprt_rndr.color = new Color(1.0f,0.0f,0.0f,1.0f);		
			}
					
		// This runs every frame while health is at or below zero. The achievement counter climbs
		// by one per tank destroyed, on the frame its explosion is shown, until it reaches 10.
		if(Total_Enemy_Health == 0 || Total_Enemy_Health < 0)
		{
				if(!Tank_Explossion.activeSelf && Achivement.achive_7_tank_count < 10)
				{
						Achivement.achive_7_tank_count++;
				}
				
				Tank_Explossion.SetActive(true);
				Coin.SetActive(true);
		}
	}
		void OnTriggerEnter2D (Collider2D other){
				// A hit can leave health negative until the next trigger, which resets it to 0.
				// For example, 10 health hit by a Helicopter becomes -15.
				if(Total_Enemy_Health > 0)
				{	
						if(other.collider2D.tag == "Helicopter"){
								// Contact with the helicopter costs a fixed 25, while weapon
								// damage comes from GameInformation.
								Total_Enemy_Health -= 25;
						}
						else if(other.collider2D.tag == "HeliBullet"){
								Total_Enemy_Health -= Heli_Bullet_Damage;	
						}
						else if(other.collider2D.tag == "HeliBomb"){
								Total_Enemy_Health -= Heli_Missile_Damage;
						}
						else if(other.collider2D.tag == "HeliBomb2"){
								Total_Enemy_Health -= Heli_Missile2_Damage;
						}
						else if(other.collider2D.tag == "bomb3"){
								// bomb3 destroys the tank outright, whatever its health.
								Total_Enemy_Health = 0;	
						}
				}
				else{
							Total_Enemy_Health = 0;
				}
					
				
		}
}
