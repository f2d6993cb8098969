/*
 * Tracks the health of a Ship2 enemy and turns its death into an explosion and a coin. OnEnable
 * reads the current damage values and Ship2_Health from GameInformation.InfoControl, restores full
 * health, hides the explosion and coin, and snaps the object to its parent. Trigger contacts
 * subtract damage. Each frame, Update recolours the health bar, keeps the looping sound in step
 * with pause and the sound setting, and shows the explosion and coin once health reaches zero or
 * below.
 */
using UnityEngine;

public class Ship2ExplossionActivate : MonoBehaviour {
	
	public GameObject Coin;
	public float Total_Enemy_Health;
	public GameObject Ship2_Explossion;
	public GameObject HealthBar;
	AudioSource _src;
	/// <summary>
	/// True while the sound is paused. Play and Pause are only called when this flag changes, not
	/// every frame.
	/// </summary>
	bool _sound;
	float Heli_Bullet_Damage;
	int Heli_Missile_Damage, Heli_Missile2_Damage;
	void OnEnable() {

		Heli_Bullet_Damage = GameInformation.InfoControl.Heli_Bullet_Damage;
		Heli_Missile_Damage = GameInformation.InfoControl.Heli_Missile_Damage;
		Heli_Missile2_Damage = GameInformation.InfoControl.Heli_Missile2_Damage;
		
		_src = GetComponent<AudioSource>();
		if (MenuButtonFuntion.Sound_Effects)
		{
			_src.Play();
			_sound = false;
		}
		else
		{
			_src.Pause();
			_sound = true;
		}
		
		Total_Enemy_Health = GameInformation.InfoControl.Ship2_Health;
		Ship2_Explossion.SetActive(false);
		Coin.SetActive(false);
		// Re-centres on the parent each time the object is enabled, so a reused object starts
		// where its owner is.
		transform.position = transform.parent.gameObject.transform.position;
	}

	void Update () {

		if (!Communication.pause && MenuButtonFuntion.Sound_Effects)
		{
			if (_sound)
			{
				_src.Play();
				_sound = false;
			}
		}
		else
		{
			if (!_sound)
			{
				_src.Pause();
				_sound = true;
			}
		}
		
		// The colour checks run in order, so a later match overrides an earlier one. With
		// Ship2_Health 100 and health 8, the bar is set yellow and then red. Between half and full
		// health, but not exactly full, the bar keeps whatever colour it was last given.
		if (Total_Enemy_Health == GameInformation.InfoControl.Ship2_Health) {

			SpriteRenderer spr = HealthBar.GetComponent<SpriteRenderer> ();
			spr.color = new Color (0f / 255f, 255f / 255f, 0f / 255f, 255f / 255f);//green
		}

		if (Total_Enemy_Health < GameInformation.InfoControl.Ship2_Health / 2f) {

			SpriteRenderer spr = HealthBar.GetComponent<SpriteRenderer> ();
			spr.color = new Color (255f / 255f, 0.92f, 0.016f, 255f / 255f);//yellow
		}
		
		if (Total_Enemy_Health < 10f) {

			SpriteRenderer spr = HealthBar.GetComponent<SpriteRenderer> ();
			spr.color = new Color (255f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);//red
		}

		// Once health is zero or negative, the explosion and coin are set active again on every
		// frame.
		if (Total_Enemy_Health == 0f || Total_Enemy_Health < 0f) {
			Ship2_Explossion.SetActive(true);
			Coin.SetActive(true);
		}
	}

	/// <summary>
	/// Damage applies only while health is above zero, so it can overshoot below zero. For example,
	/// 30 minus a bullet damage of 40 gives -10. Touching the helicopter costs a fixed 25, and
	/// "bomb3" kills outright.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		
		if(Total_Enemy_Health > 0f)
		{
			if(other.collider2D.tag == "Helicopter")
			{
				Total_Enemy_Health -= 25f;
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
			else if(other.collider2D.tag == "bomb3")
			{
				Total_Enemy_Health = 0;		
			}
		}
		else
		{
			// Any contact after death clamps a negative health back to exactly zero.
			Total_Enemy_Health = 0;
		}
	}
}
