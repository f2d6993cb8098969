/*
 * Lazily created singleton pool of inactive bomb objects. setBomb2 stores a bomb while fewer than
 * bomb2_max are held: it deactivates the bomb and puts it under the object named "Bomb2Position".
 * getBomb2 returns the oldest stored bomb, activated and unparented, or null when the pool is
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bomb2Factory 
{

	/// <summary>
	/// This keeps the int default of 0 until something assigns it, and while it is 0 setBomb2
	/// stores nothing.
	/// </summary>
	public int bomb2_max;
	
	private static Bomb2Factory bomb2_instance;
	private List<GameObject> bomb2_list = new List<GameObject>();
	
	public static Bomb2Factory bomb2_Instance
	{
		get
		{
			if(bomb2_instance==null)
				bomb2_instance = new Bomb2Factory();
			
			return bomb2_instance;
		}
	}
	
	public void setBomb2 (GameObject bomb2)
	{
		if(bomb2_list.Count < bomb2_max)
		{
			bomb2.transform.parent = GameObject.Find("Bomb2Position").transform;
			bomb2.SetActive (false);
			bomb2_list.Add (bomb2);
		}
	}
	
	public GameObject getBomb2()
	{
		if(bomb2_list.Count > 0)
		{
			GameObject obj = bomb2_list[0];
			obj.SetActive (true);
            obj.transform.parent = null;
			bomb2_list.RemoveAt(0);
			return obj;
		}
		return null;
	}

	public void Reset_Bomb_List(){
		bomb2_list.Clear ();
	}
}
