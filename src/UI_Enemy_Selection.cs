/*
 * Shows which enemy the player last tapped. When the first touch begins, its screen point is
 * turned into a world point and probed with a 2D raycast. A hit on one of six listed collider
 * names sets this object's Text to "Targeting : " and that name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Enemy_Selection : MonoBehaviour {
	private Text UI;
	private float timer;

	// Use this for initialization
	void OnEnable () {
		UI = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Vector2 touchPosWorld = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				// A zero direction makes this a point test at the touch position; hits on other
				// names, or on nothing, keep the previous text.
				RaycastHit2D hitInformation = Physics2D.Raycast(touchPosWorld, Vector2.zero,1f);
				
				if(hitInformation.collider != null)
				{
					if(hitInformation.collider.name.Equals("SoldierArmy"))
					{
						UI.text = "Targeting : "+ hitInformation.collider.name;
					}
					if(hitInformation.collider.name.Equals("Ship2_body"))
					{
						UI.text = "Targeting : "+ hitInformation.collider.name;
					}
					if(hitInformation.collider.name.Equals("Louncher"))
					{
						UI.text = "Targeting : "+ hitInformation.collider.name;
					}
					if(hitInformation.collider.name.Equals("TankBody"))
					{
						UI.text = "Targeting : "+ hitInformation.collider.name;
					}
					if(hitInformation.collider.name.Equals("AirGun_body"))
					{
						UI.text = "Targeting : "+ hitInformation.collider.name;
					}
					if(hitInformation.collider.name.Equals("Ship1_Body"))
					{
						UI.text = "Targeting : "+ hitInformation.collider.name;
					}
				}
			}
		}
	}
}
