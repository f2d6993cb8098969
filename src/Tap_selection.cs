/*
 * Turns touches on listed enemy parts into bomb launches. Each new touch is cast at its world
 * point. A hit on a collider whose name is in TargetNames becomes the shared tap target and fires
 * whichever heli bomb type is selected and still has ammo.
 */
using UnityEngine;

public class Tap_selection : MonoBehaviour {

    static readonly string[] TargetNames =
    {
        "Aircraft_Boss", "Aircraft", "AirGun_body", "Louncher", "Ship1_Body",
        "Ship2_body", "SoldierArmy", "SoldierBlue", "TankBody"
    };

    HeliBombController h_bmb;
	HeliBomb2Controller h_bmb2;
	HeliBomb3Controller h_bmb3;

	GameObject obj;

	public GameObject Tap_Script;

	void OnEnable ()
    {
        // Expects the three bomb controllers on child objects 1, 2 and 3, in that order.
        h_bmb = transform.GetChild(1).GetComponent<HeliBombController>();
        h_bmb2 = transform.GetChild(2).GetComponent<HeliBomb2Controller>();
        h_bmb3 = transform.GetChild(3).GetComponent<HeliBomb3Controller>();
        
        Tap_Script = GameObject.FindGameObjectWithTag("HeliBomb");
	}

	void Update ()
	{
		if (!Communication.pause && Input.touchCount > 0)
		{
			for (int _i = 0; _i < Input.touchCount; _i++)
			{
				if (Input.GetTouch(_i).phase == TouchPhase.Began)
				{	
					Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(_i).position);
					// A zero direction makes the cast test only colliders at the touch point.
					RaycastHit2D RayCstHit2d = Physics2D.Raycast(touchPos, Vector2.zero, 1f);
					
					if (RayCstHit2d.collider != null)
					{
						if (System.Array.IndexOf(TargetNames, RayCstHit2d.collider.name) >= 0)
						{
							Bomb_movement_byTap_enemy.TapSelectedEnemy = RayCstHit2d.collider.gameObject;
							Fire_Selected();
						}
						Debug.Log(RayCstHit2d.collider.gameObject.name);
					}
				}
			}
		}
	}

	void Fire_Selected()
	{
		// Checked in the order HeliBomb, HeliBomb2, HeliBomb3; the first selected type with ammo
		// left fires, and nothing fires if none qualifies.
		if (Firing_Controller.HeliBomb && GameInformation.InfoControl.Missile_Count > 0)
		{
			h_bmb.Start_Fire();
		}
		else if (Firing_Controller.HeliBomb2 && GameInformation.InfoControl.Missile2_Count > 0)
		{
			h_bmb2.Start_Fire();
		}
		else if (Firing_Controller.HeliBomb3 && GameInformation.InfoControl.Missile3_Count > 0)
		{
			h_bmb3.Start_Fire();
		}
	}
}
