/*
 * Keeps a lazily created, shared pool of inactive GameObjects. setSoldierBlue_Bullets deactivates
 * and stores objects, up to SoldierBlue_max. getSoldierBlue_Bullets reactivates the oldest one and
 * hands it out first.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoldierBlue_Factory {
			
		public int SoldierBlue_max;
		private static SoldierBlue_Factory SoldierBlue_instance;
		private List<GameObject> SoldierBlue_list = new List<GameObject>();
	
		
		public static SoldierBlue_Factory SoldierBlue_Instance{
			get{
				if(SoldierBlue_instance == null){
					SoldierBlue_instance = new SoldierBlue_Factory();
				}
				return SoldierBlue_instance;
			}
		}
		public void setSoldierBlue_Bullets(GameObject SoldierBlue_bullet){
			// Once the pool is full, offered objects are neither stored nor deactivated. With
			// SoldierBlue_max at 0, nothing is kept.
			if(SoldierBlue_list.Count < SoldierBlue_max)
			{
				SoldierBlue_bullet.SetActive(false);
				SoldierBlue_list.Add(SoldierBlue_bullet);
			}
		}
		
		public GameObject getSoldierBlue_Bullets(){
			if(SoldierBlue_list.Count > 0)
			{
				GameObject sb = SoldierBlue_list[0];
				sb.SetActive(true);
				SoldierBlue_list.RemoveAt(0);
				return sb;	
			}
			return null;
		}
		public void  Reset_SoldierBlue_list()
		{
				// Only the references are dropped; the objects stay in the scene as they are.
				SoldierBlue_list.Clear();
		}
}
