using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Enemy_Scrolling : MonoBehaviour {
	public float Horizontal_position ;
	private List<Transform> EnemyList;

	/// <summary>
	/// Only children with a Renderer are recycled. They are sorted left to right, so the front of
	/// the list is the leftmost.
	/// </summary>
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
		Transform lastChild = EnemyList.FirstOrDefault ();
		if (lastChild !=null) {
			// Once the leftmost child is behind the camera and off-screen, it jumps past the
			// rightmost one. New x is the rightmost x plus its width plus Horizontal_position.
			// Example: 20 + 4 + 3 = 27.
			if(lastChild.position.x < Camera.main.transform.position.x && !lastChild.GetComponent<Renderer>().IsVisibleFrom (Camera.main)){
				//right most background
				Transform firstChild = EnemyList.LastOrDefault ();
				Vector3 preChild = firstChild.transform.position;
				Vector3 size = firstChild.GetComponent<Renderer>().bounds.max - firstChild.GetComponent<Renderer>().bounds.min;
				lastChild.position = new Vector3(preChild.x + size.x + Horizontal_position , lastChild.position.y , lastChild.position.z); 
				EnemyList.Remove(lastChild);
				// Moving it to the end keeps the list ordered left to right.
				EnemyList.Add(lastChild);
				// Each recycled child needs at least two children, and both are shown again.
				lastChild.GetChild(0).gameObject.SetActive(true);
				lastChild.GetChild(1).gameObject.SetActive(true);
				
			}
		}
		#endregion Foreground
	}
}
