using UnityEngine;

/// <summary>
/// The buildings layer of the scenery. Each child building takes the sprite of the BB_ terrain
/// flag that is set, scrolls left, and once it has left the view behind the camera is placed
/// BB_distance ahead of the camera.
/// </summary>
public class Background_Buildings : MonoBehaviour 
{
	public float BuildingSpeed;
	public Sprite SandBuilding;
	public Sprite GreenBuilding;
	public Sprite RockBuilding;
	/// <summary>
	/// Set by Controlls_Tap_Btn when a mission starts: 50 on missions 5 and 6, else 18.
	/// </summary>
	public static float BB_distance = 18;

	void Update()
	{
		// Scrolling stops while the game is paused or the boss flag is set.
		if (!Communication.pause && !M5_Enemy_Controller.boss)
		{
			for(var i = transform.childCount; i-- > 0;)
			{
				Transform building = transform.GetChild(i);
				if(Communication.BB_Sand){
					building.gameObject.GetComponent<SpriteRenderer>().sprite = SandBuilding;
				}
				else if(Communication.BB_Green){
					building.gameObject.GetComponent<SpriteRenderer>().sprite = GreenBuilding;
				}
				else if(Communication.BB_Rock){
					building.gameObject.GetComponent<SpriteRenderer>().sprite = RockBuilding;
				}
				building.Translate (Vector2.right * Time.deltaTime * -BuildingSpeed);
				if(building.position.x < Camera.main.transform.position.x && building.GetComponent<Renderer>().IsVisibleFrom(Camera.main) == false)
				{
					building.position = new Vector3(Camera.main.transform.position.x + BB_distance, building.position.y, building.position.z);
				}
			}
		}
	}
}
