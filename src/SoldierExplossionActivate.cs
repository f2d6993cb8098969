/*
 * Tracks a SoldierArmy enemy's health. OnEnable reads the damage values and SoldierArmy_Health
 * from GameInformation.InfoControl, restores full health, and hides the explosion and coin.
 * Trigger contacts subtract damage. Update colours the health bar and shows the explosion and coin
 * once health is zero or below.
 */
using UnityEngine;

public class SoldierExplossionActivate : MonoBehaviour {
	
	public GameObject Coin;
	public float Total_Enemy_Health;
	public GameObject SoldierArmy_Explossion;
	public GameObject HealthBar;
	float Heli_Bullet_Damage;
	int Heli_Missile_Damage, Heli_Missile2_Damage;

	void OnEnable() 
	{
		Heli_Bullet_Damage = GameInformation.InfoControl.Heli_Bullet_Damage;
		Heli_Missile_Damage = GameInformation.InfoControl.Heli_Missile_Damage;
		Heli_Missile2_Damage = GameInformation.InfoControl.Heli_Missile2_Damage;
		
		Total_Enemy_Health = GameInformation.InfoControl.SoldierArmy_Health;
		SoldierArmy_Explossion.SetActive(false);
		Coin.SetActive(false);
	}
	
	void Update () 
	{
		
		// Checks run in order, and later ones win. With SoldierArmy_Health 60 and health 9, the
		// bar goes yellow, then red. Health that is below full but not under half leaves the
		// previous colour in place.
		if (Total_Enemy_Health == GameInformation.InfoControl.SoldierArmy_Health) {
			
			SpriteRenderer spr = HealthBar.GetComponent<SpriteRenderer> ();
			spr.color = new Color (0f / 255f, 255f / 255f, 0f / 255f, 255f / 255f);//green
		}
		
		if (Total_Enemy_Health < GameInformation.InfoControl.SoldierArmy_Health / 2f) {
			
			SpriteRenderer spr = HealthBar.GetComponent<SpriteRenderer> ();
			spr.color = new Color (255f / 255f, 0.92f, 0.016f, 255f / 255f);//yellow
		}
		
		if (Total_Enemy_Health < 10f) {
			
			SpriteRenderer spr = HealthBar.GetComponent<SpriteRenderer> ();
			spr.color = new Color (255f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);//red
		}
		
		// Once dead, the explosion and coin are set active again on every frame.
		if (Total_Enemy_Health == 0f || Total_Enemy_Health < 0f) {
			SoldierArmy_Explossion.SetActive(true);
			Coin.SetActive(true);			
		}
	}
	
	/// <summary>
	/// Contact with the helicopter or "bomb3" sets health to 0. Bullet and missile damage applies
	/// only while health is above zero, so a last hit can push it negative. For example, 8 minus 25
	/// gives -17, and any later contact resets it to 0.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		
		if(Total_Enemy_Health > 0f)
		{
			if(other.collider2D.tag == "Helicopter" || other.collider2D.tag == "bomb3")
			{
				Total_Enemy_Health = 0;
			}
			else if(other.collider2D.tag == "HeliBullet")
			{
				Total_Enemy_Health -= Heli_Bullet_Damage;
			}
			else if(other.collider2D.tag == "HeliBomb")
			{
				Total_Enemy_Health -= Heli_Missile_Damage;
			}
			else if(other.collider2D.tag == "HeliBomb2")
			{
				Total_Enemy_Health -= Heli_Missile2_Damage;
			}
		}
		else
		{
			Total_Enemy_Health = 0;
		}
	}
}
