/*
 * Tracks the helicopter's armor and health, drains them on hits, and drives the two scrollbars and
 * the animator flags. OnEnable arms static flags so that the first unpaused Update copies starting
 * health and armor from GameInformation.InfoControl. Later frames show the armor bar while armor
 * is above 0 and the health bar otherwise, and set the explosion flag once health reaches 0 or
 * below. Trigger contacts subtract per-tag damage from armor or health, and a ground collision
 * zeroes both. Bars show value/100, so 100 is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeliHeath_Controller : MonoBehaviour
{
    public Scrollbar Health_SB;
    public Scrollbar Armor_SB;

    float armor_health;
    /// <summary>
    /// Current health in the same units as GameInformation.Heli_Health; HeliHealth_Text reads it
    /// each frame to show the number.
    /// </summary>
    public float TotalHealth;
    /// <summary>
    /// Becomes true once armor is 0 or less; selects the health bar and enables the health branch
    /// of OnTriggerEnter2D.
    /// </summary>
    public bool heli_health;
    public float TotalArmor;
    /// <summary>
    /// True while armor is above 0; routes bar display and trigger damage to armor.
    /// </summary>
    public bool heli_armor;

    /// <summary>
    /// Per-projectile damage values set in the inspector; each is subtracted once per trigger with
    /// the matching tag.
    /// </summary>
    public float Boss_Aircraft_Bullet_Damage;
    public float Boss_Aircraft_Missiles_Damage;
    public float Boss_Heli_Missille_Damage;
    public float Boss_Tank_Bullet_Damage;
    public float Boss_Tank_Rocket_Damage;
    public float Boss_Tank_Missile_Damage;

    public float AircraftBulletDamage;
    public float AirGun_Bullet_Damage;
    public float TankRocket_Damage;
    public float SoldierArmyRocket_Damage;
    public float Ship1_Rocket_Damage;
    public float Ship2_Bullet_Damage;
    public float Louncher_Rocket_Damage;
    public float SoldierBlueRocket_Damage;

    Animator anim;

    /// <summary>
    /// Static, so shared by every instance; while true, OnTriggerEnter2D ignores all contacts,
    /// including ground and enemy hits.
    /// </summary>
    public static bool health_crate;
    /// <summary>
    /// Static one-shot reload flags: when one is true, the next unpaused Update copies the stored
    /// value into that bar and clears the flag, so setting one from elsewhere refills that bar from
    /// GameInformation.
    /// </summary>
    public static bool heli_health_active;
    public static bool heli_armor_active;
    // Use this for initialization
    void OnEnable()
    {
        // Reset on each enable so a restarted helicopter loads fresh values and is not left
        // ignoring hits.
        health_crate = false;
        heli_health_active = true;
        heli_armor_active = true;
        // Clears heli_exp so the explosion starts only once Update sees health at 0 or below.
        anim = GetComponent<Animator>();
        anim.SetBool("heli_exp", false);
    }
    // Update is called once per frame
    void Update()
    {
        // While paused, nothing loads, switches bars or checks for game over, but the speed and
        // shield animator flags below still update.
        if (!Communication.pause)
        {
            if (heli_health_active)
            {
                // Example: Heli_Health 80 gives TotalHealth 80 and a bar size of 0.8.
                TotalHealth = GameInformation.InfoControl.Heli_Health;
                Health_SB.size = TotalHealth / 100;
                heli_health_active = false;
            }

            if (heli_armor_active)
            {
                TotalArmor = GameInformation.InfoControl.Heli_Armor;
                Armor_SB.size = TotalArmor / 100;
                heli_armor_active = false;
            }
            // Armor of exactly 0 and negative armor from overkill both fall to the second branch.
            if (TotalArmor > 0)
            {
                heli_armor = true;
            }
            else if(TotalArmor == 0 || TotalArmor < 0)
            {
                heli_armor = false;
                heli_health = true;
            }


            // Armor takes priority: while heli_armor is true, only the armor bar is visible.
            if (heli_armor)
            {
                Health_SB.gameObject.SetActive(false);
                Armor_SB.gameObject.SetActive(true);
            }
            else if (heli_health)
            {
                Health_SB.gameObject.SetActive(true);
                Armor_SB.gameObject.SetActive(false);
            }

            //Game Over
            if (TotalHealth == 0 || TotalHealth < 0)
            {
                anim.SetBool("heli_exp", true);
            }
        }
        // These animator flags mirror static state from the speed and shield UI every frame,
        // paused or not.
        if (UI_Speed_Count.heli_speed)
        {
            anim.SetBool("espeed", true);
        }
        else
        {
            anim.SetBool("espeed", false);
        }
        if (UI_Armor_Count.heli_Sheild)
        {
            anim.SetBool("esheild", true);
        }
        else
        {
            anim.SetBool("esheild", false);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Ground collision is fatal: both values drop to 0, so the next unpaused Update shows the
        // health bar and starts the explosion.
        if (other.collider.tag == "ground")
        {
            TotalArmor = 0;
            TotalHealth = 0;

            Armor_SB.size = 0;
            Health_SB.size = 0;

            Achivement.achive_10_heli_hit = true;
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
       
            if (health_crate != true)
            {
                // A ground trigger zeroes health but leaves TotalArmor unchanged, while both bars
                // are emptied.
                if (other.collider2D.tag == "ground")
                {
                    TotalHealth = 0;

                    Armor_SB.size = 0;
                    Health_SB.size = 0;

                    Achivement.achive_10_heli_hit = true;
                }
                if (other.collider2D.tag == "Enemy")
                {
                    // Enemy contact costs a fixed 5 health even while armor remains;
                    // Achivement.crash counts these contacts up to a cap of 11.
                    TotalHealth = TotalHealth - 5;
                    Achivement.achive_10_heli_hit = true;
                if (Achivement.crash < 11)
                {
                    Achivement.crash++;
                }
                }
                // Each check compares tags on the same collider, so at most one projectile branch
                // matches per block; e.g. armor 60 hit by a TankRocket with TankRocket_Damage 15
                // leaves 45 and a bar of 0.45.
                if (heli_armor)
                {
                    if (other.collider2D.tag == "AirGun_Bullet")
                    {
                        TotalArmor = TotalArmor - AirGun_Bullet_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "TankRocket")
                    {
                        TotalArmor = TotalArmor - TankRocket_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "SoldierArmyRocket")
                    {
                        TotalArmor = TotalArmor - SoldierArmyRocket_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Ship_1_Rocket")
                    {
                        TotalArmor = TotalArmor - Ship1_Rocket_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Ship2_Bullet")
                    {
                        TotalArmor = TotalArmor - Ship2_Bullet_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Louncher_Rocket")
                    {
                        TotalArmor = TotalArmor - Louncher_Rocket_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "SoldierBlue_Rocket")
                    {
                        TotalArmor = TotalArmor - SoldierBlueRocket_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Aircraft_Bullet")
                    {
                        TotalArmor = TotalArmor - AircraftBulletDamage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Boss_Aircraft_Bullet")
                    {
                        TotalArmor = TotalArmor - Boss_Aircraft_Bullet_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Boss_Aircraft_Missiles")
                    {
                        TotalArmor = TotalArmor - Boss_Aircraft_Missiles_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Boss_Heli_Missille")
                    {
                        TotalArmor = TotalArmor - Boss_Heli_Missille_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Boss_Tank_Bullet")
                    {
                        TotalArmor = TotalArmor - Boss_Tank_Bullet_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Boss_Tank_Rocket")
                    {
                        TotalArmor = TotalArmor - Boss_Tank_Rocket_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                    if (other.collider2D.tag == "Boss_Tank_Missile")
                    {
                        TotalArmor = TotalArmor - Boss_Tank_Missile_Damage;
                        Armor_SB.size = TotalArmor / 100;
                    }
                }
                // The same tag table applied to health; e.g. health 30 and Ship2_Bullet_Damage 10
                // leave 20 and a bar of 0.2, and a result of 0 or below starts the explosion on
                // the next unpaused Update.
                if (heli_health)
                {

                    if (other.collider2D.tag == "AirGun_Bullet")
                    {
                        TotalHealth = TotalHealth - AirGun_Bullet_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "TankRocket")
                    {
                        TotalHealth = TotalHealth - TankRocket_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "SoldierArmyRocket")
                    {
                        TotalHealth = TotalHealth - SoldierArmyRocket_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Ship_1_Rocket")
                    {
                        TotalHealth = TotalHealth - Ship1_Rocket_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Ship2_Bullet")
                    {
                        TotalHealth = TotalHealth - Ship2_Bullet_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Louncher_Rocket")
                    {
                        TotalHealth = TotalHealth - Louncher_Rocket_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "SoldierBlue_Rocket")
                    {
                        TotalHealth = TotalHealth - SoldierBlueRocket_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Aircraft_Bullet")
                    {
                        TotalHealth = TotalHealth - AircraftBulletDamage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Boss_Aircraft_Bullet")
                    {
                        TotalHealth = TotalHealth - Boss_Aircraft_Bullet_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Boss_Aircraft_Missiles")
                    {
                        TotalHealth = TotalHealth - Boss_Aircraft_Missiles_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Boss_Heli_Missille")
                    {
                        TotalHealth = TotalHealth - Boss_Heli_Missille_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Boss_Tank_Bullet")
                    {
                        TotalHealth = TotalHealth - Boss_Tank_Bullet_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Boss_Tank_Rocket")
                    {
                        TotalHealth = TotalHealth - Boss_Tank_Rocket_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                    if (other.collider2D.tag == "Boss_Tank_Missile")
                    {
                        TotalHealth = TotalHealth - Boss_Tank_Missile_Damage;
                        Health_SB.size = TotalHealth / 100;
                    }
                }
            }
        
    }
}
