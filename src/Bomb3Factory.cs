/*
 * Lazily created singleton pool of inactive bombs. setBomb3 stores a bomb while fewer than
 * bomb3_max are held: it deactivates the bomb and puts it under the object named "Bomb3Position".
 * getBomb3 hands out the oldest stored bomb, activated and unparented, or null when the pool is
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bomb3Factory 
{
	/// <summary>
	/// This keeps the int default of 0 until something assigns it, and while it is 0 setBomb3
	/// stores nothing.
	/// </summary>
	public int bomb3_max;
	
	private static Bomb3Factory bomb3_instance;
	private List<GameObject> bomb3_list = new List<GameObject>();
	
	public static Bomb3Factory bomb3_Instance
	{
		get
		{
			if (bomb3_instance == null)
				bomb3_instance = new Bomb3Factory();
			
			return bomb3_instance;
		}
	}
	public void setBomb3 (GameObject bomb3)
	{
		if(bomb3_list.Count < bomb3_max)
		{
			bomb3.transform.parent =GameObject.Find("Bomb3Position").transform;
			bomb3.SetActive (false);
			bomb3_list.Add(bomb3);
		}
	}
	
	public GameObject getBomb3()
	{
		if(bomb3_list.Count>0)
		{
			GameObject obj = bomb3_list[0];
			obj.SetActive (true);
            obj.transform.parent = null;
			bomb3_list.RemoveAt(0);
			return obj;
		}
		return null;
	}

	public void Reset_Bomb3_List(){
		bomb3_list.Clear ();
	}
}
