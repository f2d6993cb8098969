/*
 * Runs the in-game HUD and control layout. Start sets up a bottom banner ad, selects the
 * right-handed control layout, hides the menus and opens an analytics session. Update then ties
 * the banner to the shared pause flag on every frame, treats an active tap prompt as a pause, and
 * toggles a group of scene objects. The public handlers log an analytics event and then change the
 * pause state and which objects are visible. State is shared with other scripts through static
 * Communication and M5_Enemy_Controller flags, so the values set here act across the scene.
 */
using UnityEngine;

public class ButtonsList : MonoBehaviour {
    public GameObject bosses;
    public GameObject HeliCopter;
    public GameObject Background;
    public GameObject CrateController;

    public GameObject Tap_Controller;
    public GameObject Hide_objects_Drawcalls;
    public GameObject TutorSkipButton;

    public GameObject Tap_Right_Fire;
    public GameObject Tap_Right_hand;
    public GameObject Tap_Right_Fly;

    public GameObject Tap_Left_Fire;
    public GameObject Tap_Left_hand;
    public GameObject Tap_Left_Fly;

    public GameObject Wepon_Control_Left;
    public GameObject Wepon_Control_Right;

    public GameObject MenuBoard;
    public GameObject Game_Store;
    public GameObject ItemDetails;
    public GameObject GameOver;
    public GameObject Game_Map;
    public GameObject Mission_Complete;

    /// <summary>
    /// Records which layout is showing: false is the right-side default that Start sets, and each
    /// call to Switch_ButtonsControlls flips it.
    /// </summary>
    private bool Change_Swich_Controls = false;

    public static string Screen_name;

    public GoogleAnalyticsV3 googleAnalytics;

    void Start()
    {
        AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
        AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdMobAndroidAd.banner, AdMobAdPlacement.BOTTOM_CENTER);

        // Right-handed controls are the default, and Change_Swich_Controls starts false to match,
        // so the first switch moves the controls to the left.
        Communication.LeftControlls = false;
        Communication.RightControlls = true;

        
        // Once the tutorial has been shown, bosses and crates stay inactive until tap_btn turns
        // them back on.
        if (GameInformation.InfoControl.TutorShown)
        {
            bosses.SetActive(false);
            CrateController.SetActive(false); 
        }
        
        // Static fields keep their values across scene loads, so mission and boss flags from an
        // earlier scene are cleared here.
        Communication.Mission_Complete = false;
        M5_Enemy_Controller.boss = false;

        Background.SetActive(false);
        HeliCopter.SetActive(false);
        Wepon_Control_Left.SetActive(false);
        Wepon_Control_Right.SetActive(true);

        Tap_Right_Fly.SetActive(false);

        Tap_Left_Fire.SetActive(false);
        Tap_Left_hand.SetActive(false);

        MenuBoard.SetActive(false);
        ItemDetails.SetActive(false);
        GameOver.SetActive(false);
        Game_Store.SetActive(false);
        // Mission_Complete is hidden only outside the Tutorial scene; there it keeps its scene
        // state.
        if (Application.loadedLevelName != "Tutorial")
        {
            Mission_Complete.SetActive(false);
        }

        // This clears the pause flag, but it lasts only until the first Update if Tap_Controller
        // is active, because Update sets pause again.
        if (Communication.pause)
        {
            Communication.pause = false;
        }

        googleAnalytics.StartSession();
    }

    void Update()
    {

        // In GamePlay the banner follows the pause flag on every frame: it is shown while paused
        // and hidden while playing. When RemoveAds is set, both calls are skipped.
        if (Application.loadedLevelName == "GamePlay")
        {
            if (Communication.pause)
            {
                if (!GameInformation.InfoControl.RemoveAds)
                {
                    AdMobAndroid.hideBanner(false);
                }
            }
            else
            {
                if (!GameInformation.InfoControl.RemoveAds)
                {
                   AdMobAndroid.hideBanner(true);
                }
            }
        }
        // In Tutorial the banner is hidden on every frame, whatever RemoveAds says.
        if (Application.loadedLevelName == "Tutorial")
        {
            AdMobAndroid.hideBanner(true);
        }

        // While the tap prompt is active, pause is forced on every frame. So tap_btn has to
        // deactivate Tap_Controller as well as clear pause, or the next frame pauses again.
        if (Tap_Controller.activeSelf)
        {
            Communication.pause = true;
            Hide_objects_Drawcalls.SetActive(false);
            if (Application.loadedLevelName == "Tutorial")
            {
                // TutorSkipButton is hidden only when Tutorfirst is false and shown only when it
                // is true. In any other case it keeps its current state.
                if (!GameInformation.InfoControl.Tutorfirst)
                {
                    TutorSkipButton.SetActive(false);
                }
            }
        }
        else
        {
            // This turns the group back on every frame. The mission-complete check below runs
            // later in the same Update, so when it applies the group ends the frame hidden.
            Hide_objects_Drawcalls.SetActive(true);
            if (Application.loadedLevelName == "Tutorial")
            {
                if (GameInformation.InfoControl.Tutorfirst)
                {
                    TutorSkipButton.SetActive(true);
                }
            }
        }

        // The group is hidden only when all three hold: no boss is active, the mission is complete
        // and the game is not paused.
        if (!M5_Enemy_Controller.boss)
        {
            if (Communication.Mission_Complete)
            {
                if (!Communication.pause)
                {
                    Hide_objects_Drawcalls.SetActive(false);
                }
            }
        }
       
    }
    /// <summary>
    /// Starts play by undoing the hiding done in Start and clearing the pause state that Update
    /// held while the prompt was showing.
    /// </summary>
    public void tap_btn()
    {
        googleAnalytics.LogEvent(new EventHitBuilder()
            .SetEventCategory("Tap Button Pressed")
            .SetEventAction("Started Game Play . . ."));

        if (GameInformation.InfoControl.TutorShown)
        {
            bosses.SetActive(true);
            CrateController.SetActive(true); 
        }
        
        Communication.pause = false;
        Tap_Controller.SetActive(false);
        // Both hand hints are hidden here, but a later Switch_ButtonsControlls turns the hand
        // object for the chosen side back on.
        Tap_Left_hand.SetActive(false);
        Tap_Right_hand.SetActive(false);
        HeliCopter.SetActive(true);
        Background.SetActive(true);
    }

    public void PauseGame()
    {
        googleAnalytics.LogEvent(new EventHitBuilder()
           .SetEventCategory("Pause Button")
           .SetEventAction("Pressed And Pause Panel Shows Up . . ."));

        // After this, Update shows the banner on the next frame in GamePlay (unless ads are
        // removed), and the tap-prompt logic does not clear pause.
        Communication.pause = true;
        MenuBoard.SetActive(true);
    }


    /// <summary>
    /// Toggles between two mirrored layouts. Each branch sets both static side flags and the same
    /// eight objects, so the result does not depend on what Start or tap_btn left showing.
    /// </summary>
    public void Switch_ButtonsControlls()
    {
        if (Change_Swich_Controls == false)
        {
            googleAnalytics.LogEvent(new EventHitBuilder()
           .SetEventCategory("Switch Controlls Button")
           .SetEventAction("Conttrolls Changes to Left Side"));

            // Left layout: weapons and fire on the left, fly on the right.
            Communication.LeftControlls = true;
            Communication.RightControlls = false;
            Wepon_Control_Left.SetActive(true);
            Wepon_Control_Right.SetActive(false);

            Tap_Right_Fly.SetActive(true);
            Tap_Left_Fire.SetActive(true);
            Tap_Left_hand.SetActive(true);

            Tap_Left_Fly.SetActive(false);
            Tap_Right_Fire.SetActive(false);
            Tap_Right_hand.SetActive(false);

            Change_Swich_Controls = true;
        }
        else
        {
            googleAnalytics.LogEvent(new EventHitBuilder()
           .SetEventCategory("Switch Controlls Button")
           .SetEventAction("Conttrolls Changes to Right Side"));

            // Right layout, the same one that Start selects.
            Communication.LeftControlls = false;
            Communication.RightControlls = true;
            Wepon_Control_Left.SetActive(false);
            Wepon_Control_Right.SetActive(true);

            Tap_Right_Fly.SetActive(false);
            Tap_Left_Fire.SetActive(false);
            Tap_Left_hand.SetActive(false);

            Tap_Left_Fly.SetActive(true);
            Tap_Right_Fire.SetActive(true);
            Tap_Right_hand.SetActive(true);

            Change_Swich_Controls = false;
        }
    }
}
