/*
 * Routes a fire press from the on-screen controls to the helicopter's weapon spawners. OnEnable
 * picks the left or right UI_Test control set from Communication's flags, resets the shared weapon
 * flags to bullets only and caches the spawner components, so it must run before fire(). Each
 * fire() marks the selection script's is_sml_btn and calls its Bullet_button when the selected
 * missile type has a count below 1 in GameInformation. It then calls the bullet, Bomb3 and Bomb2
 * fire methods in turn.
 */
using UnityEngine;

public class Firing_Controller : MonoBehaviour {

    //This Is WeponBullet Script
    //this == 90Degree Bullet
    public GameObject HeliBulletPosition;
    HeliBulletsController h_blt;

    //This Is WeponBomb Script
    //this == 90degree_leftmissile
    public GameObject HeliBombPosition;

    //This Is WeponBomb2 Script
    //this == 90Degree_RightMissile
    public GameObject HeliBomb2Position;
    HeliBomb2Controller h_bmb2;

    //This Is WeponBomb3 Script
    //this == GuidedMissileExplosinWithEnemy
    public GameObject HeliBomb3Position;
    HeliBomb3Controller h_bmb3;

    /// <summary>
    /// Static, so every Firing_Controller and any other script share one selection; OnEnable resets
    /// it to bullets on.
    /// </summary>
    public static bool HeliBullets;
    public static bool HeliBomb;
    public static bool HeliBomb2;
    public static bool HeliBomb3;

    public GameObject Wepon_Control_left;
    public GameObject Wepon_Control_right;

    UI_Test Wepon_Selection_Scr;

    void OnEnable()
    {
        if (Communication.LeftControlls)
        {
            Wepon_Selection_Scr = Wepon_Control_left.GetComponent<UI_Test>();
        }
        else if (Communication.RightControlls)
        {
            Wepon_Selection_Scr = Wepon_Control_right.GetComponent<UI_Test>();
        }

        HeliBullets = true;//this is main(90DegreeBullet)
        HeliBomb = false;//this is main(90DegreeLeftMissile)
        HeliBomb2 = false;//this is main(90DegreeRightMissile)
        HeliBomb3 = false;//this is main(GuidedMissilewithiestarget)

        h_blt = HeliBulletPosition.GetComponent<HeliBulletsController>();
        h_bmb2 = HeliBomb2Position.GetComponent<HeliBomb2Controller>();
        h_bmb3 = HeliBomb3Position.GetComponent<HeliBomb3Controller>();
    }

    public void fire()
    {
        if (Communication.LeftControlls)
        {
            Wepon_Selection_Scr.is_sml_btn = true;
        }
        else if (Communication.RightControlls)
        {
            Wepon_Selection_Scr.is_sml_btn = true;

        }

        // Only the first matching branch runs, so Bullet_button is called at most once per press;
        // e.g. Missile_Count 0 with HeliBomb true triggers it, while Missile_Count 3 falls through
        // to the next check.
        if (GameInformation.InfoControl.Missile_Count < 1 && HeliBomb == true)
        {
            Wepon_Selection_Scr.Bullet_button();
        }
        else if (GameInformation.InfoControl.Missile2_Count < 1 && HeliBomb2 == true)
        {
            Wepon_Selection_Scr.Bullet_button();
        }
        else if (GameInformation.InfoControl.Missile3_Count < 1 && HeliBomb3 == true)
        {
            Wepon_Selection_Scr.Bullet_button();
        }
        /*(bullets normal) and (90Degree_RightMissile big explosion) on oneclick*/
        h_blt.Bullet_Fire();
        h_bmb3.Bomb3_Fire();
        h_bmb2.Bomb2_Fire();
    }

}
