/*
 * Recycles child groups endlessly. At start, children with a Renderer are sorted by x. Each frame
 * the leftmost one, once behind the camera and failing its IsVisibleFrom check, is placed just
 * past the rightmost and moved to the list's end. Its first two children are then reactivated.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Enemy_Scrolling : MonoBehaviour {
	public float Horizontal_position ;
	private List<Transform> EnemyList;

	void Start () {
		EnemyList = new List<Transform>(); 
		for(int i = 0;i< transform.childCount ; ++i){
			Transform child = transform.GetChild(i);
			if(child.GetComponent<Renderer>() != null)
				EnemyList.Add(child);
		}
		EnemyList = EnemyList.OrderBy (t => t.position.x).ToList ();		
	}
	
	void Update () {
		#region Background Scrolls
		//Parallax scrolling code here
		Vector3 movement =  new Vector3(0f,0f);
		movement *=Time.deltaTime;
		transform.Translate(movement);
		#endregion Background Sprites
		#region Foreground
		Transform firstChild = EnemyList.FirstOrDefault ();
		if (firstChild !=null) {
			if(firstChild.position.x < Camera.main.transform.position.x && !firstChild.GetComponent<Renderer>().IsVisibleFrom (Camera.main)){
				//right most background
				Transform lastChild = EnemyList.LastOrDefault ();
				Vector3 lastPosition = lastChild.transform.position;
				Vector3 size = lastChild.GetComponent<Renderer>().bounds.max - lastChild.GetComponent<Renderer>().bounds.min;
				// Example: a last child at x 40 with bounds width 5 and Horizontal_position 2 puts
				// the recycled child at x 47.
				firstChild.position = new Vector3(lastPosition.x + size.x + Horizontal_position , firstChild.position.y , firstChild.position.z); 
				EnemyList.Remove(firstChild);
				EnemyList.Add(firstChild);
				firstChild.GetChild(0).gameObject.SetActive(true);
				firstChild.GetChild(1).gameObject.SetActive(true);
				
			}
		}
		#endregion Foreground
	}
}
