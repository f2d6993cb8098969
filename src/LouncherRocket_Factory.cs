using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton pool of inactive rockets, shared by every caller of
/// LouncherRocket_Instance.
/// </summary>
public class LouncherRocket_Factory {
	//singleton part
	public int LouncherRocket_max;
	private static LouncherRocket_Factory LouncherRocket_instance;
	private List<GameObject> LouncherRocket_list = new List<GameObject>();
	
	public static LouncherRocket_Factory LouncherRocket_Instance{
		get{
			if(LouncherRocket_instance == null){
				LouncherRocket_instance = new LouncherRocket_Factory();
			}
			return LouncherRocket_instance;
		}
	}
	//methode to add the objects 
	//takes objects as parameter 
	//adds to list
	
	public void setLouncher_Rockets(GameObject Louncher_rocket){
		// LouncherRocket_max starts at zero, so nothing is stored until a caller sets it; objects
		// past the limit are dropped and stay as they were.
		if(LouncherRocket_list.Count < LouncherRocket_max){
			Louncher_rocket.SetActive(false);
			LouncherRocket_list.Add(Louncher_rocket);
		}
	}
	//retrieves object by taking off the list 
	
	public GameObject getLouncher_Rockets(){
		if(LouncherRocket_list.Count > 0){
			// Hands out the oldest stored object first and activates it before removing it;
			// returns null when empty.
			GameObject Louncher_rocket = LouncherRocket_list[0];
			Louncher_rocket.SetActive(true);
			LouncherRocket_list.RemoveAt(0);
			return Louncher_rocket;
		}
		
		return null;
	}
	//reset
	public void Reset_Louncher_List(){
		// Only empties the list; objects already handed out are not deactivated.
		LouncherRocket_list.Clear();
	}
}
