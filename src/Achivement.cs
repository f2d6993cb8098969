/*
 * Unlocks ten Play Games achievements from game counters and keeps each one's unlocked state in
 * saved InfoControl flags. Update checks every condition on each frame. When online, it calls
 * unlockAchievement once per flag and then sets and saves that flag. When offline, it only sets
 * and saves the flag. Start sends an unlock again for every flag already set, so a flag recorded
 * offline reaches the service on a later load. The public static counters are inputs that Update
 * reads, and nothing in this class writes them.
 */
using UnityEngine;
using static GameInformation;
using UnityEngine.UI;

public class Achivement : MonoBehaviour {

	/// <summary>
	/// Compared against 10 for achievement 3.
	/// </summary>
	public static int crash;
	/// <summary>
	/// Achievement 6 needs this to equal exactly 3 on a frame where Score is below 200.
	/// </summary>
	public static int achive_6_mission_count;
	/// <summary>
	/// Must equal exactly 10 on some frame, so a jump from 9 to 11 between frames never grants
	/// achievement 7.
	/// </summary>
	public static int achive_7_tank_count;
	/// <summary>
	/// While false, any frame with Communication.Mission_Complete true grants achievement 10.
	/// </summary>
	public static bool achive_10_heli_hit;
	
	
	/// <summary>
	/// Runs for flags set by either Update branch, so an achievement first unlocked online is sent
	/// again on every load.
	/// </summary>
	void Start () 
	{
		if(InfoControl.Achive_1)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1", true);
		}

		if(InfoControl.Achive_2)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2", true);
		}

		if(InfoControl.Achive_3)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3", true);
		}

		if(InfoControl.Achive_4)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_4", true);
		}

		if(InfoControl.Achive_5)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5", true);
		}

		if(InfoControl.Achive_6)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_6", true);
		}

		if(InfoControl.Achive_7)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_7", true);
		}

		if(InfoControl.Achive_8)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_8", true);
		}

		if(InfoControl.Achive_9)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_9", true);
		}

		if(InfoControl.Achive_10)
		{
			PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_10", true);
		}
	}

	/// <summary>
	/// Reports only that some network path is reachable, not that the service answers, and the
	/// online branches set the flag whatever the unlock call achieves.
	/// </summary>
	public static bool IsInternetAvailable()
     {
         if (Application.internetReachability == NetworkReachability.NotReachable)
             return false;
         else
             return true;
     }
	/// <summary>
	/// The offline branches have no flag check, so the flag is set and Save runs on every frame
	/// while the condition holds.
	/// </summary>
	void Update () 
	{

		// Covers 10 to 112 kills, so 10 qualifies and 113 belongs to achievement 2. A count that
		// goes from below 10 to above 112 between two frames skips achievement 1.
		if (InfoControl.EnemiesKilled > 9 && InfoControl.EnemiesKilled < 113) 
		{
			if(IsInternetAvailable())
			{
				if (!InfoControl.Achive_1) {
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_1", true);
					InfoControl.Achive_1 = true;
					InfoControl.Save ();
				}
				
			}else
			{
				InfoControl.Achive_1 = true;
				InfoControl.Save ();
			}
		}

		// Covers 113 to 499 kills; 500 or more belongs to achievement 4.
		if (InfoControl.EnemiesKilled > 112 && InfoControl.EnemiesKilled < 500) 
		{
			if(IsInternetAvailable())
			{
				if (!InfoControl.Achive_2) {
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_2", true);
					InfoControl.Achive_2 = true;
					InfoControl.Save ();
				}
				
			}else
			{
				InfoControl.Achive_2 = true;
				InfoControl.Save ();
			}
		}

		// Same as crash >= 10.
		if (crash == 10 || crash > 10) 
		{
			if(IsInternetAvailable())
			{
				if (!InfoControl.Achive_3) 
				{
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_3", true);
					InfoControl.Achive_3 = true;
					InfoControl.Save ();
				}
				
			}else
			{
				InfoControl.Achive_3 = true;
				InfoControl.Save ();
			}
		}

		if (InfoControl.EnemiesKilled > 499) {
			if(IsInternetAvailable())
			{
				if (!InfoControl.Achive_4) {
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_4", true);
					InfoControl.Achive_4 = true;
					InfoControl.Save ();
				}
				
			}else{
				
				InfoControl.Achive_4 = true;
				InfoControl.Save ();
			}
		}

		// Level 3 or higher qualifies, and a missing level key reads as 0.
		if ((PlayerPrefs.GetInt ("level") == 3) || (PlayerPrefs.GetInt ("level") > 3))
		{	
			if (IsInternetAvailable ()) {
				if (!InfoControl.Achive_5) {
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_5", true);
					InfoControl.Achive_5 = true;
					InfoControl.Save ();
				}
				
			} else {
				InfoControl.Achive_5 = true;
				InfoControl.Save ();
			}
		}

		//6th Achievement
		if (InfoControl.Score < 200 && achive_6_mission_count == 3)
		{	
			if (IsInternetAvailable ()) {
				if (!InfoControl.Achive_6) {
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_6", true);
					InfoControl.Achive_6 = true;
					InfoControl.Save ();
				}
				
			} else {
				InfoControl.Achive_6 = true;
				InfoControl.Save ();
			}
			
		}

		//7th achievement
		if (achive_7_tank_count == 10)
		{	
			if (IsInternetAvailable ()) {
				if (!InfoControl.Achive_7) {
					
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_7", true);
					InfoControl.Achive_7 = true;
					InfoControl.Save ();
				}
				
			} else {
				InfoControl.Achive_7 = true;
				InfoControl.Save ();
			}
		}

		//8th Achievement
		if (InfoControl.Total_EnemiesKilled > 699 && InfoControl.Total_EnemiesKilled < 1000) 
		{
			// Total_EnemiesKilled from 700 to 999 qualifies; 1000 or more belongs to achievement
			// 9.
			if(IsInternetAvailable())
			{
				if (!InfoControl.Achive_8) {
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_8", true);
					InfoControl.Achive_8 = true;
					InfoControl.Save ();
				}
				
			}else
			{
				InfoControl.Achive_8 = true;
				InfoControl.Save ();
			}
		}

		//9th achievement
		if (InfoControl.Total_EnemiesKilled > 999) {
			if(IsInternetAvailable())
			{
				if (!InfoControl.Achive_9) {
					PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_9", true);
					InfoControl.Achive_9 = true;
					InfoControl.Save ();
				}
				
			}else
			{
				InfoControl.Achive_9 = true;
				InfoControl.Save ();
			}
		}

		//10th achievement
		if (!achive_10_heli_hit) //no heli was crashed
		{
			// Both conditions are checked on every frame, so any mission completed while the hit
			// flag is still false is enough.
			if(Communication.Mission_Complete) // mission was completed
			{
				if(IsInternetAvailable())
				{
					if (!InfoControl.Achive_10) {
						PlayGameServices.unlockAchievement ("YOUR_ACHIEVEMENT_ID_10", true);
						InfoControl.Achive_10 = true;
						InfoControl.Save ();
					}
				
				}else
				{
					InfoControl.Achive_10 = true;
					InfoControl.Save ();
				}
			}
		}
	}
}
