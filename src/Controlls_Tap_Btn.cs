/*
 * Sets up which enemies and scenery a level shows. Start hides the optional groups, or only the
 * tutorial enemies when the tutorial has not been shown. Tap_Btn_Controlls then resets the score,
 * picks tutorial, arcade or mission content from static mission flags, sets the background
 * building distance, and logs an analytics event per active mission. It also raises static
 * per-mission enemy flags that other code can read.
 */
using UnityEngine;
using System.Collections;

public class Controlls_Tap_Btn : MonoBehaviour
{
    public GameObject AircraftController;
    public GameObject M5_grn_bldng;
    public GameObject Dam;
    public GameObject M6_Airfeild_1;
    public GameObject M6_Airfeild_2;

    public GameObject Tutorial_Enemies;
    
    public GameObject Arcade_Enemies;

    /// <summary>
    /// Set true in mission mode when the matching mission starts; nothing here sets them back to
    /// false.
    /// </summary>
    public static bool enemies_m1;
    public GameObject Enemies_M1;

    public static bool enemies_m2;
    public GameObject Enemies_M2;

    public static bool enemies_m3;
    public GameObject Enemies_M3;

    public static bool enemies_m4;
    public GameObject Enemies_M4;

    public static bool enemies_m5;
    public GameObject Enemies_M5;

    public static bool enemies_m6;
    public GameObject Enemies_M6;

    public static bool enemies_m7;
    public GameObject Enemies_M7;

    public static bool enemies_m8;
    public GameObject Enemies_M8;


    /// <summary>
    /// Receives one event per active mission, so it has to be assigned whenever a mission flag is
    /// set after the tutorial.
    /// </summary>
    public GoogleAnalyticsV3 googleAnalytics;

    void Start()
    {
        // Before the tutorial has been shown only the tutorial enemies are hidden, so mission
        // scenery and enemy groups keep the active state they have in the scene.
        if (!GameInformation.InfoControl.TutorShown)
        {
            Tutorial_Enemies.SetActive(false);
        }
        else
        {
            // After the tutorial every optional group starts hidden and Tap_Btn_Controlls switches
            // on only what the mode and mission need.
            Dam.SetActive(false);
            M5_grn_bldng.SetActive(false);
            M6_Airfeild_1.SetActive(false);
            M6_Airfeild_2.SetActive(false);

            // The aircraft controller stays off unless arcade mode or missions 2, 3, 4, 7 or 8
            // enable it.
            AircraftController.SetActive(false);

            Arcade_Enemies.SetActive(false);

            Enemies_M1.SetActive(false);
            Enemies_M2.SetActive(false);
            Enemies_M3.SetActive(false);
            Enemies_M4.SetActive(false);
            Enemies_M5.SetActive(false);
            Enemies_M6.SetActive(false);
            Enemies_M7.SetActive(false);
            Enemies_M8.SetActive(false);
        }
    }

    /// <summary>
    /// Each Communication.Mission_N flag is tested on its own, so with several flags true all their
    /// groups turn on and the last matching BB_distance assignment wins; e.g. missions 5 and 7
    /// together end at 18.
    /// </summary>
    public void Tap_Btn_Controlls()
    {
        	// In the Tutorial scene Tutors.t_2 is raised half a second later through _wait2; the
        	// rest of the method still runs at once.
        	if (Application.loadedLevelName == "Tutorial")
        	{
        		StartCoroutine(_wait2());
        	}

        // Score and kill count restart on every call, in every mode.
        GameInformation.InfoControl.Score = 0;
        GameInformation.InfoControl.EnemiesKilled = 0;

        if (!GameInformation.InfoControl.TutorShown)
        {
            // BB_distance is 18 for most content and 50 for missions 5 and 6, which also show
            // extra scenery.
            Background_Buildings.BB_distance = 18;
            Tutorial_Enemies.SetActive(true);

        }
        else
        {
            // set_arcade_mode from the menu picks arcade content over the per-mission groups.
            if (MenuButtonFuntion.set_arcade_mode)
            {
                Arcade_Enemies.SetActive(true);
                AircraftController.SetActive(true);

                // Arcade mode enables the aircraft controller and sets Aircraft_timer to 30 before
                // looking at the mission flags.
                Aircraft_Controller.Aircraft_timer = 30;

                // In arcade mode the mission flags only choose the analytics event, background
                // distance and scenery; the arcade enemy group stands in for the per-mission
                // groups.
                if (Communication.Mission_1)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 1 , Saving Naseryia").SetEventAction("Enemies Activaed to Easy Mode, Background Changes to Green"));
                    Background_Buildings.BB_distance = 18;
                }
                if (Communication.Mission_2)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 2 , Siege of Bagdad").SetEventAction("Enemies Activaed to Easy Mode, Background Changes to Sand"));
                    Background_Buildings.BB_distance = 18;
                }
                if (Communication.Mission_3)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 3 , Oil Fields of Hilala").SetEventAction("Enemies Activaed to Easy Mode, Background Changes to Water"));
                    Background_Buildings.BB_distance = 18;
                }
                if (Communication.Mission_4)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 4 , Explossive Kirkut").SetEventAction("Enemies Activaed to Medium Mode, Background Changes to Green"));
                    Background_Buildings.BB_distance = 18;
                }
                if (Communication.Mission_5)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 5 , Retaking of Mosal Dam").SetEventAction("Enemies Activaed to Medium Mode, Background Changes to Green"));
                    Background_Buildings.BB_distance = 50;
                    Dam.SetActive(true);
                    M5_grn_bldng.SetActive(true);
                }
                else
                {
                    // Dam and building are hidden for every other mission, so they do not stay on
                    // from an earlier call.
                    Dam.SetActive(false);
                    M5_grn_bldng.SetActive(false);
                }
                if (Communication.Mission_6)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 6 , Airfeilds of Al-Bakamal").SetEventAction("Enemies Activaed to Medium Mode, Background Changes to Green"));
                    Background_Buildings.BB_distance = 50;
                    M6_Airfeild_1.SetActive(true);
                    M6_Airfeild_2.SetActive(true);

                }
                else
                {
                    // Same pattern as mission 5: the airfields are shown only while Mission_6 is
                    // set.
                    M6_Airfeild_1.SetActive(false);
                    M6_Airfeild_2.SetActive(false);
                }
                if (Communication.Mission_7)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 7 , Capturing Latakia").SetEventAction("Enemies Activaed to Hard Mode, Background Changes to Green"));
                    Background_Buildings.BB_distance = 18;
                }
                if (Communication.Mission_8)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 8 , Lake of Al-Safirah").SetEventAction("Enemies Activaed to Hard Mode, Background Changes to Water"));
                    Background_Buildings.BB_distance = 18;
                }
            }
            else
            {
                // Mission mode switches on the enemy group for each active mission and raises its
                // enemies_mN flag.
                if (Communication.Mission_1)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 1 , Saving Naseryia").SetEventAction("Enemies Activaed to Easy Mode, Background Changes to Green"));
                    // Unlike missions 2 to 4, 7 and 8, mission 1 does not enable
                    // AircraftController.
                    enemies_m1 = true;
                    Background_Buildings.BB_distance = 18;
                    Enemies_M1.SetActive(true);
                }
                if (Communication.Mission_2)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 2 , Seige of Bagdad").SetEventAction("Enemies Activaed to Easy Mode, Background Changes to sand"));
                    enemies_m2 = true;
                    Background_Buildings.BB_distance = 18;
                    Enemies_M2.SetActive(true);
                    AircraftController.SetActive(true);
                }
                if (Communication.Mission_3)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 3 , Oil feilds of Hilala").SetEventAction("Enemies Activaed to Easy Mode, Background Changes to water"));
                    enemies_m3 = true;
                    Background_Buildings.BB_distance = 18;
                    Enemies_M3.SetActive(true);
                    AircraftController.SetActive(true);
                }
                if (Communication.Mission_4)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 4 , Explossive Kirkut").SetEventAction("Enemies Activaed to medium Mode, Background Changes to Green"));
                    enemies_m4 = true;
                    Background_Buildings.BB_distance = 18;
                    Enemies_M4.SetActive(true);
                    AircraftController.SetActive(true);
                }
                if (Communication.Mission_5)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 5 , Retaking of Mosal Dam").SetEventAction("Enemies Activaed to medium Mode, Background Changes to Green"));
                    enemies_m5 = true;
                    Enemies_M5.SetActive(true);
                    Background_Buildings.BB_distance = 50;
                    Dam.SetActive(true);
                    M5_grn_bldng.SetActive(true);
                }
                else
                {
                    Dam.SetActive(false);
                    M5_grn_bldng.SetActive(false);
                }
                if (Communication.Mission_6)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 6 , Airfeilds of Al-Bukamal").SetEventAction("Enemies Activaed to medium Mode, Background Changes to Green"));
                    enemies_m6 = true;
                    Background_Buildings.BB_distance = 50;
                    Enemies_M6.SetActive(true);
                    M6_Airfeild_1.SetActive(true);
                    M6_Airfeild_2.SetActive(true);
                }
                else
                {
                    M6_Airfeild_1.SetActive(false);
                    M6_Airfeild_2.SetActive(false);
                }
                // Missions 7 and 8 log the hard-mode event but otherwise follow the same steps as
                // missions 2 to 4.
                if (Communication.Mission_7)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 7 , Capturing Latakia").SetEventAction("Enemies Activaed to Hard Mode, Background Changes to Green"));
                    enemies_m7 = true;
                    Background_Buildings.BB_distance = 18;
                    Enemies_M7.SetActive(true);
                    AircraftController.SetActive(true);

                }
                if (Communication.Mission_8)
                {
                    googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Mission : 8 , Lake of Al-Safirah").SetEventAction("Enemies Activaed to Hard Mode, Background Changes to Water"));
                    enemies_m8 = true;
                    Background_Buildings.BB_distance = 18;
                    Enemies_M8.SetActive(true);
                    AircraftController.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Delays the tutorial step flag by 0.5 seconds; as a coroutine it stops if this object is
    /// deactivated or destroyed before then.
    /// </summary>
    IEnumerator _wait2()
    {
        yield return new WaitForSeconds(0.5f);
        Tutors.t_2 = true;
    }

}
