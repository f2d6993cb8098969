/*
 * A lazily created, process-wide pool of soldier rockets. Objects are stored inactive, up to
 * SoldierArmy_max of them, and handed out first in, first out, each one activated as it is
 * removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoldierArmy_Factory {
	
	/// <summary>
	/// Defaults to 0, so setSoldierArmy_Bullets stores nothing until a caller sets the cap.
	/// </summary>
	public int SoldierArmy_max;

	private static SoldierArmy_Factory SoldierArmy_instance;
	private List<GameObject> SoldierArmy_list = new List<GameObject>();
	
	public static SoldierArmy_Factory SoldierArmy_Instance
	{
		get {
			if(SoldierArmy_instance == null)
			{
				SoldierArmy_instance = new SoldierArmy_Factory();
			}
			return SoldierArmy_instance;
		}
	}
	
	public void setSoldierArmy_Bullets(GameObject SoldierArmy_bullet)
	{
		// Once the pool is full, the offered object stays as it is: it is not stored and not
		// deactivated.
		if (SoldierArmy_list.Count < SoldierArmy_max) 
		{
			SoldierArmy_bullet.SetActive(false);
			SoldierArmy_list.Add(SoldierArmy_bullet);
		}
	}
	
	/// <summary>
	/// Returns null when the pool is empty.
	/// </summary>
	public GameObject getSoldierArmy_Bullets()
	{
		if (SoldierArmy_list.Count > 0) 
		{ 
			GameObject SoldierArmy_obj = SoldierArmy_list[0];
			SoldierArmy_obj.SetActive (true);
			SoldierArmy_list.RemoveAt (0);
			return SoldierArmy_obj;
		} 
		else
			return null;
	}
	
	public void Reset_SoldierArmy_List()
	{
		// Forgets the stored objects without deactivating them.
		SoldierArmy_list.Clear ();
	}

}
