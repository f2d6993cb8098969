/*
 * Holds the game's persistent configuration and progress in one singleton that survives scene
 * loads, and saves or loads it as JSON. Awake keeps the first instance in InfoControl across scene
 * loads and destroys any later copy, so other scripts read and write values through
 * GameInformation.InfoControl. Save copies the fields into a GameData object, serializes it with
 * JsonUtility and overwrites a fixed file under Application.persistentDataPath. Load reads that
 * file back and copies GameData's fields over the live ones. A field persists only if it is
 * declared on both classes and copied in both Save and Load.
 */
using UnityEngine;
using System.IO;

public class GameInformation : MonoBehaviour
{

    /// <summary>
    /// Set by the first Awake; the weapon and health controllers read missile counts and helicopter
    /// health or armor through it, so it is null until a GameInformation has woken.
    /// </summary>
    public static GameInformation InfoControl;

    //Coins 
    public int CoinCount;
    public int EnemiesKilled;
    public int Total_EnemiesKilled;

    //Score
    public int Score;
    
    // Use this for initialization
    void Awake()
    {
        // Runs on every instance, including duplicates about to be destroyed, and stops the device
        // screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (InfoControl == null)
        {
            // Keeps this object alive across scene loads so the values survive level changes.
            DontDestroyOnLoad(gameObject);
            InfoControl = this;
        }
        else if (InfoControl != this)
        {
            // A second copy, for example from reloading a scene that contains this object, is
            // removed so InfoControl keeps pointing at the first.
            Destroy(gameObject);
        }
    }

    //gameconfig
    public void  Save()
    {
            // File.Create overwrites any existing save, so each call replaces the whole file with
            // the current values rather than merging.
            FileStream file = File.Create(Application.persistentDataPath + "/HelicopterOIR.exe");
            // A fresh GameData is filled field by field; its field names become the JSON keys, so
            // renaming one on either side stops that value from round-tripping.
            GameData data = new GameData();

            /*Bool datafields*/
            data.RemoveAds = RemoveAds;
            data.TutorShown = TutorShown;

            /*Float datafields*/
            data.Heli_Health = Heli_Health;
            data.Heli_Armor = Heli_Armor;

            /*Intiger Datafields*/
            data.CoinCount = CoinCount;
            data.EnemiesKilled = EnemiesKilled;
            data.Total_EnemiesKilled = Total_EnemiesKilled;
            data.Score = Score;

            data.Heli_Bullet_Damage = Heli_Bullet_Damage;
            data.Heli_Missile_Damage = Heli_Missile_Damage;
            data.Heli_Missile2_Damage = Heli_Missile2_Damage;
            data.Missile_Count = Missile_Count;
            data.Missile2_Count = Missile2_Count;
            data.Missile3_Count = Missile3_Count;

            data.SmallAircraft_Bullet_Damage = SmallAircraft_Bullet_Damage;
            data.AirGun_Bullet_Damage = AirGun_Bullet_Damage;
            data.Tank_Rocket_Damage = Tank_Rocket_Damage;
            data.SoldierArmy_Bullet_Damage = SoldierArmy_Bullet_Damage;
            data.SoldierBlue_Bullet_Damage = SoldierBlue_Bullet_Damage;
            data.Ship1_Rocket_Damage = Ship1_Rocket_Damage;
            data.Ship2_Bullets_Damage = Ship2_Bullets_Damage;
            data.Louncher_Rocket_Damage = Louncher_Rocket_Damage;

            //Shop DataFields
            data.counter_Bullest_Strip = counter_Bullest_Strip;
            data.counter_GuidedMissile_Strip = counter_GuidedMissile_Strip;
            data.counter_AngeledMissile_Strip = counter_AngeledMissile_Strip;
            data.counter_HeliArmor_Strip = counter_HeliArmor_Strip;
            data.counter_Helihealth_Strip = counter_Helihealth_Strip;

            //Enemie HealthConfig
            data.AirCraft_Health = AirCraft_Health;
            data.AirGun_FireRate = AirGun_FireRate;
            data.AirGun_Health = AirGun_Health;
            data.Louncher_FireRate = Louncher_FireRate;
            data.Louncher_Health = Louncher_Health;
            data.Ship1_FireRate = Ship1_FireRate;
            data.Ship1_Health = Ship1_Health;
            data.Ship2_FireRate = Ship2_FireRate;
            data.Ship2_Health = Ship2_Health;
            data.SoldierBlue_Health = SoldierBlue_Health;
            data.SoldierArmy_Health = SoldierArmy_Health;
            data.Tank_FireRate = Tank_FireRate;
            data.Tank_Health = Tank_Health;

            //Achievements
            data.Achive_1 = Achive_1;
            data.Achive_2 = Achive_2;
            data.Achive_3 = Achive_3;
            data.Achive_4 = Achive_4;
            data.Achive_5 = Achive_5;
            data.Achive_6 = Achive_6;
            data.Achive_7 = Achive_7;
            data.Achive_8 = Achive_8;
            data.Achive_9 = Achive_9;
            data.Achive_10 = Achive_10;

            // Closing the writer flushes the buffered JSON into the file; closing the FileStream
            // first would lose it.
            StreamWriter writer = new StreamWriter(file);
            writer.Write(JsonUtility.ToJson(data));
            writer.Close();
					file.Close();
    }

    public void Load()
    {
        // With no save file nothing changes, so the fields keep their inspector or previously set
        // values.
        if (File.Exists(Application.persistentDataPath + "/HelicopterOIR.exe"))
        {
            FileStream file = File.Open(Application.persistentDataPath + "/HelicopterOIR.exe", FileMode.Open);
            StreamReader reader = new StreamReader(file);
            // The reader and file are closed before parsing, so a parse failure below leaves no
            // open handle.
            string json = reader.ReadToEnd();
            reader.Close();
            file.Close();

            GameData data;
            try
            {
                // JsonUtility builds a new GameData, so any key absent from the text, such as a
                // field added after the file was written, arrives as 0 or false and overwrites the
                // live value.
                data = JsonUtility.FromJson<GameData>(json);
            }
            catch (System.ArgumentException)
            {
                // Unparseable text throws ArgumentException; returning here leaves every live
                // field untouched instead of partially applying the file.
                return;
            }
            // Guard so a null result applies nothing.
            if (data == null)
            {
                return;
            }

            /*Bool datafields*/
            RemoveAds = data.RemoveAds;
            TutorShown = data.TutorShown;

            /*Float datafields*/
            Heli_Health = data.Heli_Health;
            Heli_Armor = data.Heli_Armor;

            /*Intiger Datafields*/
            CoinCount = data.CoinCount;
            EnemiesKilled = data.EnemiesKilled;
            Total_EnemiesKilled = data.Total_EnemiesKilled;
            Score = data.Score;

            Heli_Bullet_Damage = data.Heli_Bullet_Damage;
            Heli_Missile_Damage = data.Heli_Missile_Damage;
            Heli_Missile2_Damage = data.Heli_Missile2_Damage;
            // Missile counts restored here are what Firing_Controller checks before firing; a
            // count below 1 makes it call Bullet_button.
            Missile_Count = data.Missile_Count;
            Missile2_Count = data.Missile2_Count;
            Missile3_Count = data.Missile3_Count;

            SmallAircraft_Bullet_Damage = data.SmallAircraft_Bullet_Damage;
            AirGun_Bullet_Damage = data.AirGun_Bullet_Damage;
            Tank_Rocket_Damage = data.Tank_Rocket_Damage;
            SoldierArmy_Bullet_Damage = data.SoldierArmy_Bullet_Damage;
            SoldierBlue_Bullet_Damage = data.SoldierBlue_Bullet_Damage;
            Ship1_Rocket_Damage = data.Ship1_Rocket_Damage;
            Ship2_Bullets_Damage = data.Ship2_Bullets_Damage;
            Louncher_Rocket_Damage = data.Louncher_Rocket_Damage;

            //ShopDatafields
            counter_Bullest_Strip = data.counter_Bullest_Strip;
            counter_GuidedMissile_Strip = data.counter_GuidedMissile_Strip;
            counter_AngeledMissile_Strip = data.counter_AngeledMissile_Strip;
            counter_HeliArmor_Strip = data.counter_HeliArmor_Strip;
            counter_Helihealth_Strip = data.counter_Helihealth_Strip;

            //Enemie Healths
            AirCraft_Health = data.AirCraft_Health;
            AirGun_FireRate = data.AirGun_FireRate;
            AirGun_Health = data.AirGun_Health;
            Louncher_FireRate = data.Louncher_FireRate;
            Louncher_Health = data.Louncher_Health;
            Ship1_FireRate = data.Ship1_FireRate;
            Ship1_Health = data.Ship1_Health;
            Ship2_FireRate = data.Ship2_FireRate;
            Ship2_Health = data.Ship2_Health;
            SoldierBlue_Health = data.SoldierBlue_Health;
            SoldierArmy_Health = data.SoldierArmy_Health;
            Tank_FireRate = data.Tank_FireRate;
            Tank_Health = data.Tank_Health;

            //Achievements
            Achive_1 = data.Achive_1;
            Achive_2 = data.Achive_2;
            Achive_3 = data.Achive_3;
            Achive_4 = data.Achive_4;
            Achive_5 = data.Achive_5;
            Achive_6 = data.Achive_6;
            Achive_7 = data.Achive_7;
            Achive_8 = data.Achive_8;
            Achive_9 = data.Achive_9;
            Achive_10 = data.Achive_10;
        }
        else
        {

        }
            
    }

    //configdata

    //Bools
    public bool RemoveAds;
    public bool Tutorfirst;
    public bool TutorShown;

	//Use Floats
	public float Heli_Health;
	/// <summary>
	/// Starting armor, drawn the same way; while the controller's armor is above 0, hits reduce
	/// armor instead of health.
	/// </summary>
	public float Heli_Armor;

	//Use Missiles
	public int Missile_Count;
	public int Missile2_Count;
	public int Missile3_Count;

	//Use Bullets
	public float Heli_Bullet_Damage;

	//Use Ammo
	public int Heli_Missile_Damage;
	public int Heli_Missile2_Damage;

	//Current Damage for bullets satus
	public int SmallAircraft_Bullet_Damage;
	public int AirGun_Bullet_Damage;
	public int Tank_Rocket_Damage;
	public int SoldierArmy_Bullet_Damage;
	public int SoldierBlue_Bullet_Damage;

	public int Ship1_Rocket_Damage;
	public int Ship2_Bullets_Damage;
	public int Louncher_Rocket_Damage;
	
	public int Boss_Aircraft_Bullets_Damage;
	public int Boss_Aircraft_Missile_Damage;
	public int Boss_Helicopter_Missile_Damage;
	public int Boss_Tank_Bullet_Damage;
	public int Boss_Tank_Rocket_Damage;
	public int Boss_Tank_Missile_Damage;

	//ShopItems
	public int counter_Bullest_Strip;
	public int counter_GuidedMissile_Strip;
    public int counter_AngeledMissile_Strip;

	public int counter_Helihealth_Strip;
	public int counter_HeliArmor_Strip;

	//Eneimies Health
	public float AirCraft_Health;
	public float AirGun_FireRate;
	public float AirGun_Health;
	public float Louncher_FireRate;
	public float Louncher_Health;
	public float Ship1_FireRate;
	public float Ship1_Health;
	public float Ship2_FireRate;
	public float Ship2_Health;
	public float SoldierArmy_Health;
	public float SoldierBlue_Health;
	public float Tank_FireRate;
	public float Tank_Health;

  //Achievements
    public bool Achive_1;
    public bool Achive_2;
    public bool Achive_3;
    public bool Achive_4;
    public bool Achive_5;
    public bool Achive_6;
    public bool Achive_7;
    public bool Achive_8;
    public bool Achive_9;
    public bool Achive_10;

}

/// <summary>
/// Plain [Serializable] mirror of the saved fields that JsonUtility turns into text and back; each
/// public field is written under its own name, so names and types must match GameInformation's for
/// Save and Load to compile and round-trip.
/// </summary>
[System.Serializable]
public class GameData
{
    public bool RemoveAds;
    public bool TutorShown;

    //Use Floats
    public float Heli_Health;
    public float Heli_Armor;

    /*currency*/
    public int CoinCount;
    public int EnemiesKilled;
    public int Total_EnemiesKilled;
    public int Score;

    //Use Bullets
    public float Heli_Bullet_Damage;
    public int Heli_Missile_Damage;
    public int Heli_Missile2_Damage;
    public int Missile_Count;
    public int Missile2_Count;
    public int Missile3_Count;

    //Enemies bullet normal
    public int SmallAircraft_Bullet_Damage;
    public int AirGun_Bullet_Damage;
    public int Tank_Rocket_Damage;
    public int SoldierArmy_Bullet_Damage;
    public int SoldierBlue_Bullet_Damage;
    public int Ship1_Rocket_Damage;
    public int Ship2_Bullets_Damage;
    public int Louncher_Rocket_Damage;
    public int Boss_Aircraft_Bullets_Damage;
    public int Boss_Aircraft_Missile_Damage;
    public int Boss_Helicopter_Missile_Damage;
    public int Boss_Tank_Bullet_Damage;
    public int Boss_Tank_Rocket_Damage;
    public int Boss_Tank_Missile_Damage;

    //ShopItems
    public int counter_Bullest_Strip;
    public int counter_GuidedMissile_Strip;
    public int counter_AngeledMissile_Strip;

    public int counter_Helihealth_Strip;
    public int counter_HeliArmor_Strip;

    //Eneimies Health
    public float AirCraft_Health;
    public float AirGun_FireRate;
    public float AirGun_Health;
    public float Louncher_FireRate;
    public float Louncher_Health;
    public float Ship1_FireRate;
    public float Ship1_Health;
    public float Ship2_FireRate;
    public float Ship2_Health;
    public float SoldierBlue_Health;
    public float SoldierArmy_Health;
    public float Tank_FireRate;
    public float Tank_Health;

    //Achivments
    public bool Achive_1;
    public bool Achive_2;
    public bool Achive_3;
    public bool Achive_4;
    public bool Achive_5;
    public bool Achive_6;
    public bool Achive_7;
    public bool Achive_8;
    public bool Achive_9;
    public bool Achive_10;
}
