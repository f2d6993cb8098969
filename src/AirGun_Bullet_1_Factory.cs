/*
 * A first-in, first-out pool of inactive bullets capped at AirGun_max. The set method deactivates
 * and stores a bullet unless the pool is full; the get method activates, unparents and removes the
 * oldest bullet, or returns null when the pool is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class AirGun_Bullet_1_Factory
{
	public int AirGun_max;
	List<GameObject> AirGun_list = new List<GameObject>();
 
	 public void setAirGun_Bullet_1_Bullets(GameObject AirGun_Bullet_1_bullet){
		 
		 if(AirGun_list.Count < AirGun_max){
			 
			 AirGun_Bullet_1_bullet.SetActive(false);
			 AirGun_list.Add(AirGun_Bullet_1_bullet);
			 
		 }
	 }
	 public GameObject getAirGun_Bullet_1_Bullets(){
		 if(AirGun_list.Count > 0)
		 {
			 GameObject AirGun_Bullet_1_Obj = AirGun_list[0];
			 AirGun_Bullet_1_Obj.SetActive(true);
			 AirGun_Bullet_1_Obj.transform.parent = null;
			 AirGun_list.RemoveAt(0);
			 return AirGun_Bullet_1_Obj;
		 }
		 return null;
	 }
	
	 /// <summary>
	 /// Clearing only drops the references; the pooled objects stay in the scene, inactive.
	 /// </summary>
	 public void Reset_AirGun_Bullet1_List()
	 {
		 AirGun_list.Clear();
	 }
}
