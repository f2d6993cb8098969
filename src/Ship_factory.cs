using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton pool of ship bullets; Ship_max is zero until set, so before that
/// nothing is stored.
/// </summary>
public class Ship_Factory {
	//singleton part
	public int Ship_max;
	private static Ship_Factory Ship_instance;
	private List<GameObject> Ship_list = new List<GameObject>();
	
	public static Ship_Factory Ship_Instance{
		get{
			if(Ship_instance == null){
				Ship_instance = new Ship_Factory();
			}
			return Ship_instance;
		}
	}
	//methode to add the objects 
	//takes objects as parameter 
	//adds to list
	
	public void setShip_Bullets(GameObject Ship_bullet){
		if(Ship_list.Count < Ship_max){
			Ship_bullet.SetActive(false);
			Ship_list.Add(Ship_bullet);
		}
	}
	//retrieves object by taking off the list 
	
	public GameObject getShip_Bullets(){
		// Gives out the oldest stored object, activated, or null when empty; objects are never put
		// back by this class.
		if(Ship_list.Count > 0){
			GameObject Ship_bullet = Ship_list[0];
			Ship_bullet.SetActive(true);
			Ship_list.RemoveAt(0);
			return Ship_bullet;
		}
		
		return null;
	}
	//reset
	public void Reset_Ship1_Rocket_list(){
		Ship_list.Clear();
	}
}
