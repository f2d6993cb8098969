/*
 * Drives the mission-select map. On enable it restores progress from the saved "level" preference
 * into missions, mirrors the previously chosen mission into Helicopter_Map, and picks which audio
 * source plays. Update turns missions into one animator flag per reached location each frame. Each
 * MissionN method checks whether missions unlocks it and, if so, writes the choice into the static
 * flags of Helicopter_Map, Communication, Aircraft_Controller and GameInformation.InfoControl.
 * Map_PlayBtn then shows a briefing for the chosen mission, and Load_Level resets weapon state and
 * loads the GamePlay scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Facebook;


public class NewMap_Controller : MonoBehaviour {

	/// <summary>
	/// Per-difficulty health values serialized on the component. The mission methods copy a chosen
	/// subset of them into GameInformation.InfoControl, so a mission sets an enemy's strength by
	/// which of the three fields it reads.
	/// </summary>
	public float Small_Aircraft_Easy; 
	public float Small_Aircraft_Medium;
	public float Small_Aircraft_Hard;
	public float Soldier_Army_Easy; 
	public float Soldier_Army_Medium; 
	public float Soldier_Army_Hard;
	public float Soldier_Blue_Easy; 
	public float Soldier_Blue_Medium;
	public float Soldier_Blue_Hard;
	public float Tank_Easy;
	public float Tank_Medium;
	public float Tank_Hard;
	public float AirGun_Easy; 
	public float AirGun_Medium;
	public float AirGun_Hard;
	public float Ship1_Easy; 
	public float Ship1_Medium;
	public float Ship1_Hard;
	public float Ship2_Easy; 
	public float Ship2_Medium;
	public float Ship2_Hard;
	public float Louncher_Easy; 
	public float Louncher_Medium; 
	public float Louncher_Hard; 

	/// <summary>
	/// Scene objects this script toggles: the loading overlay, the three screens Back may return to
	/// inside GamePlay, and the briefing panel.
	/// </summary>
	public  GameObject LoadingScrean;
	public  GameObject MenuBoard;
	public GameObject GameOver;
	public GameObject MissionComplete_UI;
	public GameObject panel;

	/// <summary>
	/// Its AudioSource plays on the map when sound effects are on.
	/// </summary>
	public GameObject MapHelicopter; 
	private Animator anim;
	private float timer; 
	
	/// <summary>
	/// Mission1_City always clears it. The other mission methods set it false when their mission is
	/// unlocked and true when it is locked. Nothing in this class reads it.
	/// </summary>
	public bool _lock;
	
	/// <summary>
	/// Highest reached mission index, loaded from the "level" preference as 0 to 8. Mission N is
	/// unlocked when missions &gt;= N - 1, and Update raises one location flag per step up to this
	/// value. It is a float, but this class only assigns it whole numbers.
	/// </summary>
	public float missions;

	AudioSource _src;
	AudioSource _camSrc;
	
	/// <summary>
	/// Its AudioSource is paused while the map's helicopter sound plays, and Back resumes it when
	/// background music is on.
	/// </summary>
	public GameObject CamSrc;
	
	
	/// <summary>
	/// Map_PlayBtn copies one of M1Text to M8Text into this text, according to the selected
	/// mission.
	/// </summary>
	public Text Panel_Text; 
	public string M1Text; 
	public string M2Text; 
	public string M3Text; 
	public string M4Text; 
	public string M5Text; 
	public string M6Text; 
	public string M7Text; 
	public string M8Text; 

	
	void OnEnable()
	{

		// Runs on every enable, before the audio and progress setup: it initializes the ad plugin
		// and requests an interstitial. Load_Level later hides the banner.
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		AdMobAndroid.setTestDevices (new string[]{ "YOUR_TEST_DEVICE_ID_1,YOUR_TEST_DEVICE_ID_2,YOUR_TEST_DEVICE_ID_3" });

		AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
	

		// The helicopter source is fetched on every enable. The camera source is only looked up in
		// the sound-on branch, so Back fetches it again before using it.
		_src = MapHelicopter.GetComponent<AudioSource>();

		if(MenuButtonFuntion.Sound_Effects)
		{
			_camSrc = CamSrc.GetComponent<AudioSource>();
			_camSrc.Pause();
			_src.Play();
		}else
		{
			_src.Pause();
		}

		// Both start hidden each time the map opens. Only Map_PlayBtn, Pannel_Play_Btn and
		// DisplayLevelToLoad show them.
		LoadingScrean.SetActive(false);
		panel.SetActive (false);
		// Holds the Flag_* parameters set by Update and the m*_lock parameters set by the mission
		// methods.
		anim = GetComponent<Animator>();
		
		// Without a saved "level" key nothing below runs, so missions keeps its serialized value
		// and Helicopter_Map is left alone. A saved value outside 0 to 8 also leaves missions
		// unchanged. For example, level 3 gives missions 3, which unlocks everything up to
		// Mission4_Barrack.
		if (PlayerPrefs.HasKey("level"))
		{
			if (PlayerPrefs.GetInt("level") == 0)
			{
				missions = 0;		
			}
			else if (PlayerPrefs.GetInt("level") == 1)
			{
				missions = 1;		
			}
			else if (PlayerPrefs.GetInt("level") == 2)
			{
				missions = 2;		
			}
			else if (PlayerPrefs.GetInt("level") == 3)
			{
				missions = 3;		
			}
			else if (PlayerPrefs.GetInt("level") == 4)
			{
				missions = 4;		
			}
			else if (PlayerPrefs.GetInt("level") == 5)
			{
				missions = 5;		
			}
			else if (PlayerPrefs.GetInt("level") == 6)
			{
				missions = 6;		
			}
			else if (PlayerPrefs.GetInt("level") == 7)
			{
				missions = 7;		
			}else if (PlayerPrefs.GetInt("level") == 8)
			{
				missions = 8;		
			}

			// Restores the map marker from the last mission chosen. The first set
			// Communication.Mission_N flag wins, and only the matching Helicopter_Map marker is
			// left true. If no flag is set, the markers keep their previous values.
			if(Communication.Mission_1)
			{
				Helicopter_Map.M2 = false;
				Helicopter_Map.M3 = false;
				Helicopter_Map.M4 = false;
				Helicopter_Map.M5 = false;
				Helicopter_Map.M6 = false;
				Helicopter_Map.M7 = false;
				Helicopter_Map.M8 = false;
				Helicopter_Map.M1 = true;
			}else if(Communication.Mission_2)
			{
				Helicopter_Map.M3 = false;
				Helicopter_Map.M4 = false;
				Helicopter_Map.M5 = false;
				Helicopter_Map.M6 = false;
				Helicopter_Map.M7 = false;
				Helicopter_Map.M8 = false;
				Helicopter_Map.M1 = false;
				Helicopter_Map.M2 = true;
			}else if(Communication.Mission_3)
			{
				Helicopter_Map.M2 = false;
				Helicopter_Map.M3 = false;
				Helicopter_Map.M4 = false;
				Helicopter_Map.M5 = false;
				Helicopter_Map.M6 = false;
				Helicopter_Map.M7 = false;
				Helicopter_Map.M8 = false;
				Helicopter_Map.M1 = false;
				Helicopter_Map.M3 = true;
			}else if(Communication.Mission_4)
			{
				Helicopter_Map.M2 = false;
				Helicopter_Map.M3 = false;
				Helicopter_Map.M5 = false;
				Helicopter_Map.M6 = false;
				Helicopter_Map.M7 = false;
				Helicopter_Map.M8 = false;
				Helicopter_Map.M1 = false;
				Helicopter_Map.M4 = true;
			}else if(Communication.Mission_5)
			{
				Helicopter_Map.M2 = false;
				Helicopter_Map.M3 = false;
				Helicopter_Map.M4 = false;
				Helicopter_Map.M6 = false;
				Helicopter_Map.M7 = false;
				Helicopter_Map.M8 = false;
				Helicopter_Map.M1 = false;
				Helicopter_Map.M5 = true;
			}else if(Communication.Mission_6)
			{
				Helicopter_Map.M2 = false;
				Helicopter_Map.M3 = false;
				Helicopter_Map.M4 = false;
				Helicopter_Map.M5 = false;
				Helicopter_Map.M8 = false;
				Helicopter_Map.M1 = false;
				Helicopter_Map.M7 = false;
				Helicopter_Map.M6 = true;
			}else if(Communication.Mission_7)
			{
				Helicopter_Map.M2 = false;
				Helicopter_Map.M3 = false;
				Helicopter_Map.M4 = false;
				Helicopter_Map.M5 = false;
				Helicopter_Map.M6 = false;
				Helicopter_Map.M1 = false;
				Helicopter_Map.M8 = false;
				Helicopter_Map.M7 = true;
			}else if(Communication.Mission_8)
			{
				Helicopter_Map.M2 = false;
				Helicopter_Map.M3 = false;
				Helicopter_Map.M4 = false;
				Helicopter_Map.M5 = false;
				Helicopter_Map.M6 = false;
				Helicopter_Map.M7 = false;
				Helicopter_Map.M1 = false;
				Helicopter_Map.M8 = true;
			}



		}
		
	}

	// Update is called once per frame
	void Update () {
	
		// Recomputed every frame, so a change to missions shows on the map at once. Each flag is
		// true when missions reaches that location's index. For example, missions = 3 sets
		// Flag_City, Flag_Town and Flag_Oilrig true and the other five false, while missions = 0
		// leaves all eight false.
		if(missions == 1 || missions > 1)
		{
			anim.SetBool("Flag_City",true);
		}else{
			anim.SetBool("Flag_City",false);
		}
		
		if(missions == 2 || missions > 2)
		{
			anim.SetBool("Flag_Town",true);
		}else{
			anim.SetBool("Flag_Town",false);
		}
		
		if(missions == 3 || missions > 3)
		{
			anim.SetBool("Flag_Oilrig",true);
		}else{
			anim.SetBool("Flag_Oilrig",false);
		}
		
		if(missions == 4 || missions > 4)
		{
			anim.SetBool("Flag_Barrack",true);
		}else{
			anim.SetBool("Flag_Barrack",false);
		}
		
		if(missions == 5 || missions > 5)
		{
			anim.SetBool("Flag_dam",true);
		}else{
			anim.SetBool("Flag_dam",false);
		}
		
		if(missions == 6 || missions > 6)
		{
			anim.SetBool("Flag_factory",true);
		}else{
			anim.SetBool("Flag_factory",false);
		}
		
		if(missions == 7 || missions > 7)
		{
			anim.SetBool("Flag_port",true);
		}else{
			anim.SetBool("Flag_port",false);
		}
		
		if(missions == 8 || missions > 8)
		{
			anim.SetBool("Flag_Town2",true);
		}else{
			anim.SetBool("Flag_Town2",false);
		}
		

	}
	
	
	
	/// <summary>
	/// Each reset method clears only its own mission's lock parameter and changes neither _lock nor
	/// missions.
	/// </summary>
	public void M1_Lock_Reset()
	{
		anim.SetBool("m1_lock",false);
	}
	
	public void M2_Lock_Reset()
	{
		anim.SetBool("m2_lock",false);
	}
	
	public void M3_Lock_Reset()
	{
		anim.SetBool("m3_lock",false);
	}
	
	public void M4_Lock_Reset()
	{
		anim.SetBool("m4_lock",false);
	}
	
	public void M5_Lock_Reset()
	{
		anim.SetBool("m5_lock",false);
	}
	
	public void M6_Lock_Reset()
	{
		anim.SetBool("m6_lock",false);
	}

	public void M7_Lock_Reset()
	{
		anim.SetBool("m7_lock",false);
	}
	
	public void M8_Lock_Reset()
	{
		anim.SetBool("m8_lock",false);
	}
	

	
	
	/// <summary>
	/// Mission 1 is available for any non-negative missions and sets no lock parameter. It selects
	/// Green for the three BFC, BMB and BB groups and easy health for soldiers, tanks and air guns.
	/// It leaves Aircraft_timer and AirCraft_Health as an earlier selection set them.
	/// </summary>
	public void Mission1_City() // MISSION 1
	{
		_lock  = false;

		if(missions == 0 || missions > 0)
		{
			// Every mission method follows this pattern: one Helicopter_Map marker and one
			// Communication.Mission_N flag end true, and one of Sand, Green or Rock is chosen per
			// group. Map_PlayBtn and OnEnable both pick the first set Mission_N flag, so keeping
			// only one set keeps them in agreement.
			Helicopter_Map.M2 = false;
			Helicopter_Map.M3 = false;
			Helicopter_Map.M4 = false;
			Helicopter_Map.M5 = false;
			Helicopter_Map.M6 = false;
			Helicopter_Map.M7 = false;
			Helicopter_Map.M8 = false;
			Helicopter_Map.M1 = true;
			
			Communication.Mission_1 = true;
			Communication.Mission_2 = false;
			Communication.Mission_3 = false;
			Communication.Mission_4 = false;
			Communication.Mission_5 = false;
			Communication.Mission_6 = false;
			Communication.Mission_7 = false;
			Communication.Mission_8 = false;

			Communication.BFC_Sand = false;
			Communication.BFC_Green = true;
			Communication.BFC_Rock = false;
			
			Communication.BMB_Sand = false;
			Communication.BMB_Green = true;
			Communication.BMB_Rock = false;
			
			Communication.BB_Sand = false;
			Communication.BB_Green = true;
			Communication.BB_Rock = false;


			//Easy
			GameInformation.InfoControl.SoldierArmy_Health = Soldier_Army_Easy;
			GameInformation.InfoControl.Tank_Health = Tank_Easy;
			GameInformation.InfoControl.AirGun_Health = AirGun_Easy;

		}


	}
	
	/// <summary>
	/// Unlocked once missions is at least 1. When locked, only _lock and m2_lock are set, so the
	/// previous selection stays in the shared flags. Missions 3 to 8 have the same shape, with
	/// thresholds 2 to 7.
	/// </summary>
	public void Mission2_Town() // MISSION 2
	{
		
		if(missions == 1 || missions > 1)
		{
			
			_lock = false;
			anim.SetBool("m2_lock",false);
			
		}else
		{
			_lock = true;
			anim.SetBool("m2_lock",true);
		}

		if(missions == 1 || missions > 1)
		{
			Helicopter_Map.M3 = false;
			Helicopter_Map.M4 = false;
			Helicopter_Map.M5 = false;
			Helicopter_Map.M6 = false;
			Helicopter_Map.M7 = false;
			Helicopter_Map.M8 = false;
			Helicopter_Map.M1 = false;
			Helicopter_Map.M2 = true;


			Communication.Mission_1 = false;
			Communication.Mission_2 = true;
			Communication.Mission_3 = false;
			Communication.Mission_4 = false;
			Communication.Mission_5 = false;
			Communication.Mission_6 = false;
			Communication.Mission_7 = false;
			Communication.Mission_8 = false;
			
			// Mission 2 uses Sand for all three groups. Missions 3 and 8 use Rock, and the rest
			// use Green.
			Communication.BFC_Sand = true;
			Communication.BFC_Green = false;
			Communication.BFC_Rock = false;
			
			Communication.BMB_Sand = true;
			Communication.BMB_Green = false;
			Communication.BMB_Rock = false;
			
			Communication.BB_Sand = true;
			Communication.BB_Green = false;
			Communication.BB_Rock = false;
			
			//Easy
			Aircraft_Controller.Aircraft_timer = 45;
			// Aircraft_timer falls as missions advance: 45 here, 35 for missions 3 and 4, then 30,
			// 20, 15 and 10 for missions 5 to 8. Only the listed health values are written, and
			// any other InfoControl health keeps what an earlier selection set.
			GameInformation.InfoControl.AirCraft_Health = Small_Aircraft_Easy;
			GameInformation.InfoControl.SoldierArmy_Health = Soldier_Army_Easy;
			GameInformation.InfoControl.Tank_Health = Tank_Easy;
			GameInformation.InfoControl.AirGun_Health = AirGun_Easy;
		}

		
	}
	
	public void Mission3_Oilrig() // MISSION 3
	{
		
		// Threshold 2. With a save of level 1, pressing this sets m3_lock true and leaves the
		// mission 2 selection in place.
		if(missions == 2 || missions > 2)
		{
			_lock = false;
			anim.SetBool("m3_lock",false);
		}else	
		{
			_lock = true;
			anim.SetBool("m3_lock",true);
		}
		
		if(missions == 2 || missions > 2)
		{
			Helicopter_Map.M4 = false;
			Helicopter_Map.M5 = false;
			Helicopter_Map.M6 = false;
			Helicopter_Map.M7 = false;
			Helicopter_Map.M8 = false;
			Helicopter_Map.M1 = false;
			Helicopter_Map.M2 = false;
			Helicopter_Map.M3 = true;


			Communication.Mission_1 = false;
			Communication.Mission_2 = false;
			Communication.Mission_3 = true;
			Communication.Mission_4 = false;
			Communication.Mission_5 = false;
			Communication.Mission_6 = false;
			Communication.Mission_7 = false;
			Communication.Mission_8 = false;
			
			Communication.BFC_Sand = false;
			Communication.BFC_Green = false;
			Communication.BFC_Rock = true;
			
			Communication.BMB_Sand = false;
			Communication.BMB_Green = false;
			Communication.BMB_Rock = true;
			
			Communication.BB_Sand = false;
			Communication.BB_Green = false;
			Communication.BB_Rock = true;
			
			//Easy
			Aircraft_Controller.Aircraft_timer = 35;
			GameInformation.InfoControl.AirCraft_Health = Small_Aircraft_Easy;
			GameInformation.InfoControl.SoldierBlue_Health = Soldier_Blue_Easy;
			GameInformation.InfoControl.Ship1_Health = Ship1_Easy;
		}

		
	}
	
	public void Mission4_Barrack() // MISSION 4
	{
		// Threshold 3. The four health values below come from the Medium fields plus
		// Louncher_Easy.
		if(missions == 3 || missions > 3)
		{
			_lock = false;
			anim.SetBool("m4_lock",false);
		}else	
		{
			_lock = true;
			anim.SetBool("m4_lock",true);
		}
		
		
		if(missions == 3 || missions > 3)
		{
			Helicopter_Map.M5 = false;
			Helicopter_Map.M6 = false;
			Helicopter_Map.M7 = false;
			Helicopter_Map.M8 = false;
			Helicopter_Map.M1 = false;
			Helicopter_Map.M2 = false;
			Helicopter_Map.M3 = false;
			Helicopter_Map.M4 = true;


			Communication.Mission_1 = false;
			Communication.Mission_2 = false;
			Communication.Mission_3 = false;
			Communication.Mission_4 = true;
			Communication.Mission_5 = false;
			Communication.Mission_6 = false;
			Communication.Mission_7 = false;
			Communication.Mission_8 = false;
			
			Communication.BFC_Sand = false;
			Communication.BFC_Green = true;
			Communication.BFC_Rock = false;
			
			Communication.BMB_Sand = false;
			Communication.BMB_Green = true;
			Communication.BMB_Rock = false;
			
			Communication.BB_Sand = false;
			Communication.BB_Green = true;
			Communication.BB_Rock = false;
			
			//Medium
			Aircraft_Controller.Aircraft_timer = 35;
			GameInformation.InfoControl.AirCraft_Health = Small_Aircraft_Medium;
			GameInformation.InfoControl.SoldierArmy_Health = Soldier_Army_Medium;
			GameInformation.InfoControl.Ship2_Health = Ship2_Medium;
			GameInformation.InfoControl.Louncher_Health = Louncher_Easy;
		}
		

		
	}

	public void Mission5_dam() // MISSION 5
	{
		
		if(missions == 4 || missions > 4)
		{
			_lock = false;
			anim.SetBool("m5_lock",false);
		}else	
		{
			_lock = true;
			anim.SetBool("m5_lock",true);
		}
		
		
		if(missions == 4 || missions > 4)
		{
			Helicopter_Map.M6 = false;
			Helicopter_Map.M7 = false;
			Helicopter_Map.M8 = false;
			Helicopter_Map.M1 = false;
			Helicopter_Map.M2 = false;
			Helicopter_Map.M3 = false;
			Helicopter_Map.M4 = false;
			Helicopter_Map.M5 = true;


			Communication.Mission_1 = false;
			Communication.Mission_2 = false;
			Communication.Mission_3 = false;
			Communication.Mission_4 = false;
			Communication.Mission_5 = true;
			Communication.Mission_6 = false;
			Communication.Mission_7 = false;
			Communication.Mission_8 = false;
			
			Communication.BFC_Sand = false;
			Communication.BFC_Green = true;
			Communication.BFC_Rock = false;
			
			Communication.BMB_Sand = false;
			Communication.BMB_Green = true;
			Communication.BMB_Rock = false;
			
			Communication.BB_Sand = false;
			Communication.BB_Green = true;
			Communication.BB_Rock = false;
			
			//Medium
			Aircraft_Controller.Aircraft_timer = 30;
			// Mission 5 sets six health values, the most of any mission, so fewer values carry
			// over from earlier selections.
			GameInformation.InfoControl.Tank_Health = Tank_Medium;
			GameInformation.InfoControl.SoldierArmy_Health = Soldier_Army_Medium;
			GameInformation.InfoControl.AirGun_Health = AirGun_Medium;
			GameInformation.InfoControl.Louncher_Health = Louncher_Medium;
			GameInformation.InfoControl.Ship1_Health = Ship1_Medium;
			GameInformation.InfoControl.Ship2_Health = Ship2_Medium;
		}
		

		
	}

	public void Mission6_factory() // MISSION 6
	{
		
		if(missions == 5 || missions > 5)
		{
			_lock = false;
			anim.SetBool("m6_lock",false);
		}else	
		{
			_lock = true;
			anim.SetBool("m6_lock",true);
		}
		
		
		if(missions == 5 || missions > 5)
		{
			Helicopter_Map.M5 = false;
			Helicopter_Map.M7 = false;
			Helicopter_Map.M8 = false;
			Helicopter_Map.M1 = false;
			Helicopter_Map.M2 = false;
			Helicopter_Map.M3 = false;
			Helicopter_Map.M4 = false;
			Helicopter_Map.M6 = true;


			Communication.Mission_1 = false;
			Communication.Mission_2 = false;
			Communication.Mission_3 = false;
			Communication.Mission_4 = false;
			Communication.Mission_5 = false;
			Communication.Mission_6 = true;
			Communication.Mission_7 = false;
			Communication.Mission_8 = false;
			
			Communication.BFC_Sand = false;
			Communication.BFC_Green = true;
			Communication.BFC_Rock = false;
			
			Communication.BMB_Sand = false;
			Communication.BMB_Green = true;
			Communication.BMB_Rock = false;
			
			Communication.BB_Sand = false;
			Communication.BB_Green = true;
			Communication.BB_Rock = false;
			
			//Medium
			Aircraft_Controller.Aircraft_timer = 20;
			GameInformation.InfoControl.Tank_Health = Tank_Medium;
			GameInformation.InfoControl.Louncher_Health = Louncher_Medium;
			GameInformation.InfoControl.AirGun_Health = AirGun_Medium;
			
		}
		

		
	}
	
	public void Mission7_port() // MISSION 7
	{
		
		if(missions == 6 || missions > 6)
		{
			_lock = false;
			anim.SetBool("m7_lock",false);
		}else	
		{
			_lock = true;
			anim.SetBool("m7_lock",true);
		}
		
		if(missions == 6 || missions > 6)
		{
			Helicopter_Map.M5 = false;
			Helicopter_Map.M6 = false;
			Helicopter_Map.M8 = false;
			Helicopter_Map.M1 = false;
			Helicopter_Map.M2 = false;
			Helicopter_Map.M3 = false;
			Helicopter_Map.M4 = false;
			Helicopter_Map.M7 = true;

			
			Communication.Mission_1 = false;
			Communication.Mission_2 = false;
			Communication.Mission_3 = false;
			Communication.Mission_4 = false;
			Communication.Mission_5 = false;
			Communication.Mission_6 = false;
			Communication.Mission_7 = true;
			Communication.Mission_8 = false;
			
			Communication.BFC_Sand = false;
			Communication.BFC_Green = true;
			Communication.BFC_Rock = false;
			
			Communication.BMB_Sand = false;
			Communication.BMB_Green = true;
			Communication.BMB_Rock = false;
			
			Communication.BB_Sand = false;
			Communication.BB_Green = true;
			Communication.BB_Rock = false;
			
			//Hard
			Aircraft_Controller.Aircraft_timer = 15;
			// Only army soldiers and launchers get hard values here; the other healths keep what
			// earlier selections set.
			GameInformation.InfoControl.SoldierArmy_Health = Soldier_Army_Hard;
			GameInformation.InfoControl.Louncher_Health = Louncher_Hard;
			
		}

		
	}
	
	public void Mission8_Town2() // MISSION 8
	{
		
		if(missions == 7 || missions > 7)
		{
			_lock = false;
			anim.SetBool("m8_lock",false);
		}else	
		{
			_lock = true;
			anim.SetBool("m8_lock",true);
		}
		
		
		if(missions == 7 || missions > 7)
		{
			Helicopter_Map.M5 = false;
			Helicopter_Map.M6 = false;
			Helicopter_Map.M7 = false;
			Helicopter_Map.M1 = false;
			Helicopter_Map.M2 = false;
			Helicopter_Map.M3 = false;
			Helicopter_Map.M4 = false;
			Helicopter_Map.M8 = true;


			Communication.Mission_1 = false;
			Communication.Mission_2 = false;
			Communication.Mission_3 = false;
			Communication.Mission_4 = false;
			Communication.Mission_5 = false;
			Communication.Mission_6 = false;
			Communication.Mission_7 = false;
			Communication.Mission_8 = true;

			
			Communication.BFC_Sand = false;
			Communication.BFC_Green = false;
			Communication.BFC_Rock = true;
			
			Communication.BMB_Sand = false;
			Communication.BMB_Green = false;
			Communication.BMB_Rock = true;
			
			Communication.BB_Sand = false;
			Communication.BB_Green = false;
			Communication.BB_Rock = true;
			
			//Hard
			Aircraft_Controller.Aircraft_timer = 10;
			GameInformation.InfoControl.SoldierBlue_Health = Soldier_Blue_Hard;
			GameInformation.InfoControl.Ship2_Health = Ship2_Hard;
			GameInformation.InfoControl.Ship1_Health = Ship1_Hard;
		}



		
	}
	
	
	/// <summary>
	/// Inside GamePlay, the map closes back to whichever screens the MenuController flags mark. The
	/// three checks are independent, and if none is set the map stays open. Outside GamePlay it
	/// clears Communication.pause and hides the map. In both cases, camera music resumes when
	/// background music is enabled.
	/// </summary>
	public void Back()
	{

		if(Application.loadedLevelName == "GamePlay")
		{

			if(MenuController.pm_MapBtn)
			{
				MenuBoard.SetActive(true);
				gameObject.SetActive(false);
			}
			if(MenuController.go_MapBtn)
			{
				GameOver.SetActive(true);
				gameObject.SetActive(false);
			}
			if(MenuController.mc_MapBtn)
			{
				MissionComplete_UI.SetActive(true);
				gameObject.SetActive(false);
			}

		}else
		{
			Communication.pause = false;
			gameObject.SetActive(false);
		}
		
		if(MenuButtonFuntion.Background_music)
		{
			// Fetched here because OnEnable only looks it up when sound effects are on.
			_camSrc = CamSrc.GetComponent<AudioSource>();
			_camSrc.Play();
		}

		
		

	}


	/// <summary>
	/// Shows the briefing panel with the text of the first set Mission_N flag. If no flag is set,
	/// the panel keeps its previous text.
	/// </summary>
	public void Map_PlayBtn()
	{
		panel.SetActive (true);

		if(Communication.Mission_1){
			Panel_Text.text =  M1Text; 
		} else if(Communication.Mission_2){
			Panel_Text.text = M2Text;  
		} else if(Communication.Mission_3){
			Panel_Text.text = M3Text;  
		} else if(Communication.Mission_4){
			Panel_Text.text = M4Text;  
		} else if(Communication.Mission_5){
			Panel_Text.text = M5Text;  
		} else if(Communication.Mission_6){
			Panel_Text.text = M6Text;  
		} else if(Communication.Mission_7){
			Panel_Text.text = M7Text;  
		} else if(Communication.Mission_8){
			Panel_Text.text = M8Text;  
		} 
	}


	/// <summary>
	/// Only hides the briefing panel; the mission selection stays as set.
	/// </summary>
	public void lockBackBtn()
	{
		panel.SetActive (false);


	}

	/// <summary>
	/// Raises the Game_Loading flag and shows the loading overlay. The scene load itself is started
	/// by Load_Level, not here.
	/// </summary>
	public void Pannel_Play_Btn()
	{

		Game_Loading.LoadLevel_Btn_Pressed = true;
		LoadingScrean.SetActive (true);
	}
	
	/// <summary>
	/// Resets shared state before switching scenes: it marks the tutorial shown, hides the ad
	/// banner, makes bullets the only selected helicopter weapon and leaves arcade mode. It then
	/// loads GamePlay in a coroutine.
	/// </summary>
	public void Load_Level()
	{


		// The check only avoids rewriting the flag; TutorShown ends true either way.
		if(!GameInformation.InfoControl.TutorShown)
		{
			GameInformation.InfoControl.TutorShown = true;
		}

		AdMobAndroid.hideBanner (true);

		


		Firing_Controller.HeliBullets = true;
		Firing_Controller.HeliBomb = false;
		Firing_Controller.HeliBomb2 = false;
		Firing_Controller.HeliBomb3 = false;
		
		if(MenuButtonFuntion.set_arcade_mode)
		{
			MenuButtonFuntion.set_arcade_mode = false;
		}
		
		StartCoroutine(DisplayLevelToLoad("GamePlay"));

	}

	/// <summary>
	/// Keeps the loading overlay on and yields one frame at a time until LoadLevelAsync reports
	/// done. There is no step after the loop.
	/// </summary>
	IEnumerator DisplayLevelToLoad(string level)
	{

		LoadingScrean.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync(level);
		while (!async.isDone)
		{
			
			yield return null;
		}

	}
}
