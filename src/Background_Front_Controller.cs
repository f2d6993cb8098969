/*
 * Scrolls a row of ground tiles to the left, sets their sprites from the terrain flags in
 * Communication, and moves each tile that has left the camera view to the right end of the row.
 * OnEnable resets the shared speed, sets every child's starting sprite, and then collects the
 * children that have a Renderer, sorted by x. Update moves the whole parent object. When the
 * leftmost tracked tile is left of the camera and no longer visible, Update places it just past
 * the rightmost tile and moves it to the end of the list. In mission 5, after the tutorial, each
 * moved tile becomes dam water or ground, and the matching enemy group is switched on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Background_Front_Controller : MonoBehaviour 
{
    public Sprite SandGround;
	public Sprite GreenGround;
	public Sprite RockGround;
	public Sprite DamWater;
    public GameObject M5_GroundEnemies;
    public GameObject M5_WaterEnemies;

    List<Transform> backgroundPart;
    float timer;
    /// <summary>
    /// Static so other scripts can change the scroll rate; OnEnable sets it back to 1 every time
    /// this object is enabled.
    /// </summary>
    public static float BFC_Speed;

    void OnEnable()
    {
		BFC_Speed = 1f;
        if(GameInformation.InfoControl.TutorShown == true)
        {
            M5_GroundEnemies.SetActive(true);
            Communication.M5_dam_water = false;
        }
		// The flags are checked in the order sand, green, rock, so if more than one is set the
		// first wins. If none is set, the tiles keep the sprite they already had.
		for(var i = transform.childCount; i-- > 0;)
		{
			if(Communication.BFC_Sand){
				transform.GetChild(i).gameObject.GetComponent<SpriteRenderer> ().sprite = SandGround;
			}
			else if(Communication.BFC_Green){
				transform.GetChild(i).gameObject.GetComponent<SpriteRenderer> ().sprite = GreenGround;
			}
			else if(Communication.BFC_Rock){
				transform.GetChild(i).gameObject.GetComponent<SpriteRenderer> ().sprite = RockGround;
			}
		}
        backgroundPart = new List<Transform>();

        for(int i = 0; i < transform.childCount; i++) {
            Transform t = transform.GetChild(i);
            if(t.GetComponent<Renderer>() != null) {
                backgroundPart.Add(t);
            }
        }

        // Sorting by x makes the first entry the leftmost tile and the last entry the rightmost,
        // and the recycling in Update depends on that order.
        backgroundPart = backgroundPart.OrderBy(t => t.position.x).ToList();
    }

    void Update()
    {
		if (!Communication.pause && !M5_Enemy_Controller.boss) {
			var totalBackTiles = transform.childCount;
			// Moving the parent instead of each tile keeps the tiles' spacing fixed; at BFC_Speed
			// 1 the row moves one unit per second to the left.
			transform.Translate (Vector2.right * Time.deltaTime * -BFC_Speed);

			Transform firstChild = backgroundPart.FirstOrDefault ();

			if (firstChild != null) {
				if (firstChild.position.x < Camera.main.transform.position.x) {
					if (firstChild.GetComponent<Renderer> ().IsVisibleFrom (Camera.main) == false) {
						Transform lastChild = backgroundPart.LastOrDefault ();
						Vector3 lastPosition = lastChild.transform.position;
						// The full width comes from the renderer bounds. For example, a last tile
						// at x=10 with width 4 sends the recycled tile to x=14, right up against
						// it.
						Vector3 size = (lastChild.GetComponent<Renderer> ().bounds.max - lastChild.GetComponent<Renderer> ().bounds.min);
						firstChild.position = new Vector3 ((lastPosition.x + size.x), firstChild.position.y, firstChild.position.z);

                        // Removing and then adding the tile keeps the list ordered left to right,
                        // so on the next frame the first entry is the new leftmost tile.
                        backgroundPart.Remove(firstChild);
                        backgroundPart.Add(firstChild);

                        if (Communication.Mission_5 &&  GameInformation.InfoControl.TutorShown == true)
                        {
                            for (var i = totalBackTiles; i-- > 0;)
								{
                                // Only the tile just moved gets a new sprite, so a change to dam
                                // water spreads along the row one tile at a time as tiles wrap
                                // around.
                                if (Communication.M5_dam_water == true)
                                {
                                    M5_GroundEnemies.SetActive(false);
                                    M5_WaterEnemies.SetActive(true);
                                    firstChild.GetComponent<SpriteRenderer> ().sprite = DamWater;
							    }
							    else{
                                    M5_GroundEnemies.SetActive(true);
                                    M5_WaterEnemies.SetActive(false);
                                    if (Communication.BFC_Sand){
                                        firstChild.GetComponent<SpriteRenderer> ().sprite = SandGround;
								    }
								    else if (Communication.BFC_Green){
                                        firstChild.GetComponent<SpriteRenderer> ().sprite = GreenGround;
								    }
								    else if (Communication.BFC_Rock){
                                        firstChild.gameObject.GetComponent<SpriteRenderer> ().sprite = RockGround;
								    }
							    }
                            }
                        }
					}
				}
			}
		}
    }
}
