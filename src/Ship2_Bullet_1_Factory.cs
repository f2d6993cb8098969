/*
 * A lazily created, process-wide pool of Ship2 bullets. Objects are stored inactive, up to
 * Ship2_max of them, and handed out first in, first out, each one activated as it leaves the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ship2_Bullet_1_Factory {

	/// <summary>
	/// Defaults to 0. Until a caller sets it, setShip2_Bullet_1_Bullets stores nothing.
	/// </summary>
	public int Ship2_max;

	private static Ship2_Bullet_1_Factory Ship2_Bullet_1_instance;
	private List<GameObject> Ship2_list = new List<GameObject>();

	public static Ship2_Bullet_1_Factory Ship2_Bullet_1_Instance
	{
		get {
			if(Ship2_Bullet_1_instance == null)
			{
				Ship2_Bullet_1_instance = new Ship2_Bullet_1_Factory();
			}
			return Ship2_Bullet_1_instance;
		}
	}

	public void setShip2_Bullet_1_Bullets(GameObject Ship2_Bullet_1_bullet)
	{
		// Once the pool is full, the offered object is neither stored nor deactivated.
		if (Ship2_list.Count < Ship2_max) 
		{
			Ship2_Bullet_1_bullet.SetActive(false);
			Ship2_list.Add(Ship2_Bullet_1_bullet);
		}
	}
	
	/// <summary>
	/// Returns null when the pool is empty. Otherwise it removes index 0 and activates it.
	/// </summary>
	public GameObject getShip2_Bullet_1_Bullets()
	{
		if (Ship2_list.Count > 0) 
		{
			GameObject Ship2_obj = Ship2_list[0];
			Ship2_obj.SetActive (true);
			Ship2_list.RemoveAt (0);
			return Ship2_obj;
		} 
		else
			return null;
	}
	
	/// <summary>
	/// Drops every stored reference without deactivating or destroying the objects.
	/// </summary>
	public void Reset_Ship2_Bullet1_list()
	{
		Ship2_list.Clear ();
	}

}
