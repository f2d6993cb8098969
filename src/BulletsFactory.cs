/*
 * A single shared bullet pool, created on first access and capped at bullet_max. bullet_max starts
 * at 0, so nothing is stored until it is set. setBullets deactivates a bullet and parents it under
 * the scene object named BulletPosition; getBullets hands out the oldest bullet, active and
 * unparented, or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletsFactory {
	
	public int bullet_max;
	private static BulletsFactory Bullet_instance;
	private List<GameObject> bullet_list = new List<GameObject>();
	

		public static BulletsFactory Bullet_Instance{
		get{
			if(Bullet_instance == null){
				Bullet_instance = new BulletsFactory ();
			}
			return Bullet_instance;
			}	
		}
	
		public void setBullets(GameObject bullet){
			
			if(bullet_list.Count < bullet_max){
				
				bullet.SetActive(false);
				// GameObject.Find runs on every store and finds only an active object named
				// BulletPosition.
				bullet.transform.parent = GameObject.Find("BulletPosition").transform;
				bullet_list.Add(bullet);
				
				
			}
		}
		public GameObject getBullets(){
			if(bullet_list.Count > 0)
			{
				GameObject gameObject = bullet_list[0];
				gameObject.SetActive(true);
				gameObject.transform.parent = null;
				bullet_list.RemoveAt(0);
				return gameObject;
			}

			return null;		
		}
	
	public void Reset_Bullet_List()
	{
		bullet_list.Clear ();
	}
}
