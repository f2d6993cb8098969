/*
 * Lazily created singleton pool of inactive bombs. setBombs stores a bomb while fewer than
 * bomb_max are held: it deactivates the bomb and puts it under the object named "BombPosition".
 * getBombs hands out the oldest stored bomb, activated and unparented, or null when the pool is
 * empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BombFactory 
{

	/// <summary>
	/// This keeps the int default of 0 until something assigns it, and while it is 0 setBombs
	/// stores nothing.
	/// </summary>
	public int bomb_max;
	
	private static BombFactory bomb_instance;
	private List<GameObject> bomb_list = new List<GameObject>();
	
	public static BombFactory bomb_Instance
	{
		get
		{
			if(bomb_instance==null)
				bomb_instance = new BombFactory();
			
			return bomb_instance;
		}
	}
	
	public void setBombs (GameObject bomb)
	{
		if(bomb_list.Count < bomb_max)
		{
			bomb.transform.parent =GameObject.Find("BombPosition").transform;
			bomb.SetActive (false);
			bomb_list.Add (bomb);
		}
	}
	
	public GameObject getBombs()
	{
		if(bomb_list.Count>0)
		{
			GameObject obj = bomb_list[0];
			obj.SetActive (true);
            obj.transform.parent =null;
			bomb_list.RemoveAt(0);
			return obj;
		}
		return null;
	}
	public void Reset_Bomb_List(){
		bomb_list.Clear ();
	}
}
