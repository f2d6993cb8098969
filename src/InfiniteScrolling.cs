/*
 * Scrolls the parent object at a set speed and recycles its renderer children so the background
 * never runs out. Start records those children sorted by x. Update moves the parent while no boss
 * is active. Once the leftmost child is left of the camera and no longer visible, Update places it
 * just past the rightmost child and moves it to the end of the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class InfiniteScrolling : MonoBehaviour 
{
    public float speed;
    List<Transform> backgroundPart;
	void Start() 
	{
        backgroundPart = new List<Transform> ();

        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild (i);
            if(t.GetComponent<Renderer>()!=null)
                backgroundPart.Add(t);
        }

        // Sorting by x makes the first entry the leftmost piece and the last the rightmost, which
        // the recycling below depends on.
        backgroundPart = backgroundPart.OrderBy(t=>t.position.x).ToList();
	}

	void Update () 
	{
		if(!Communication.pause)
		{
			// During a boss fight the scrolling stops, but the recycling check still runs.
			if(M5_Enemy_Controller.boss == false)
			{
				transform.Translate(Vector2.right * Time.deltaTime * speed);
			}
            Transform firstChild = backgroundPart.FirstOrDefault ();

            if(firstChild != null)
            {
                // Checking the position as well as the visibility means a piece that is hidden to
                // the right of the camera is never moved.
                if(firstChild.position.x < Camera.main.transform.position.x)
                {
                    if(firstChild.GetComponent<Renderer>().IsVisibleFrom(Camera.main)==false)
                    {
                        Transform lastChild = backgroundPart.LastOrDefault();
                        Vector3 lastPosition = lastChild.transform.position;
                        // For example, a last piece at x=20 with width 8 sends the recycled piece
                        // to x=28, right up against it.
                        Vector3 size = (lastChild.GetComponent<Renderer>().bounds.max
                                                    - lastChild.GetComponent<Renderer>().bounds.min);
                        firstChild.position = new Vector3(
                            (lastPosition.x + size.x),firstChild.position.y, firstChild.position.z);

                        // Moving the piece to the end keeps the list in left-to-right order for
                        // the next frame.
                        backgroundPart.Remove(firstChild);
                        backgroundPart.Add(firstChild);
                    }
                }
            }
		}
	}
}
