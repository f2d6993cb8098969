/*
 * Scrolls the mountain sprites under this object at MountainSpeed while not paused and no boss is
 * active. Every frame it also sets their sprite from the terrain flags in Communication. Any
 * mountain more than 14 units left of the camera is sent back to a fixed start point.
 */
using UnityEngine;

public class Background_Mountains_Back_Controller : MonoBehaviour 
{
	public float MountainSpeed;
	public Sprite SandMountain;
	public Sprite GreenMountain;
	public Sprite RockMountain;
	void Update()
	{
		if (!Communication.pause)
		{
			for(var i = transform.childCount; i-- > 0;)
			{
				// These checks are separate ifs, not an else chain, so if several flags are set
				// the last one checked (rock) wins.
				if(Communication.BMB_Sand){
					transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = SandMountain;
				}
				if(Communication.BMB_Green){
					transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = GreenMountain;
				}
				if(Communication.BMB_Rock){
					transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = RockMountain;
				}
				// The respawn point (15, -2.94) is a fixed world position; it does not depend on
				// the camera or on the other mountains.
				if(transform.GetChild(i).gameObject.transform.position.x < Camera.main.transform.position.x-14)
				{
					transform.GetChild(i).gameObject.transform.position = new Vector2(15f, -2.94f);
				}
			if(M5_Enemy_Controller.boss == false)
				{
					transform.GetChild (i).gameObject.transform.Translate (Vector2.right * Time.deltaTime * MountainSpeed);
				}
			}
		}
	}
}
