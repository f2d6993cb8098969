/*
 * A lazily created shared pool. setTank_Bullets deactivates and keeps objects, up to Tank_max.
 * getTank_Bullets reactivates and removes the oldest one, or returns null when the pool is empty.
 * Reset_TankRocket_list drops every reference without touching the objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tank_Factory {
			
		public int Tank_max;
		private static Tank_Factory Tank_instance;
		private List<GameObject> Tank_list = new List<GameObject>();
	
		
		public static Tank_Factory Tank_Instance{
			get{
				if(Tank_instance == null){
					Tank_instance = new Tank_Factory();
				}
				return Tank_instance;
			}
		}
		public void setTank_Bullets(GameObject Tank_bullet){
			if(Tank_list.Count < Tank_max)
			{
				Tank_bullet.SetActive(false);
				Tank_list.Add(Tank_bullet);
			}
		}
		
		public GameObject getTank_Bullets(){
			if(Tank_list.Count > 0)
			{
				GameObject Tank_obj = Tank_list[0];
				Tank_obj.SetActive(true);
				Tank_list.RemoveAt(0);
				return Tank_obj;	
			}
			return null;
		}
		public void Reset_TankRocket_list()
		{
				Tank_list.Clear();
		}
}
