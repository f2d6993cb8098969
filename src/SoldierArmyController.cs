/*
 * Gives each soldier its own rocket pool. Start instantiates Max_Rockets rockets, points each one
 * back at this object through _Parent, and stores them inactive. Get_Rocket hands them out first
 * in, first out. Set_Rocket takes them back once they leave the screen or their hit effect ends.
 * Stop_Flame clears the "flame" animator flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoldierArmyController : MonoBehaviour {
	
	public int Max_Rockets;
	public GameObject _Parent;
	public GameObject Rocket;
	public List<GameObject> _list = new List<GameObject>();
	Animator anim;

	void Start () 
	{
		anim = GetComponent <Animator> ();
		anim.SetBool ("flame", false);
		for (int i = 0; i < Max_Rockets; i++) 
		{	
			GameObject fireBalls = Instantiate(Rocket, transform.position, transform.rotation) as GameObject;
			fireBalls.transform.parent = transform;
			fireBalls.GetComponent<SoldierArmyMovement>()._Parent = gameObject;
			Set_Rocket (fireBalls);
		}
	}

	public void Stop_Flame()
	{
		anim.SetBool ("flame", false);
	}
	
	public void Set_Rocket(GameObject Set_obj)
	{
		// Once the list holds Max_Rockets objects, the offered rocket is left as it is.
		if (_list.Count < Max_Rockets) 
		{
			Set_obj.SetActive (false);
			// Re-parenting matters because a rocket detaches itself from its parent when it hits
			// something.
			Set_obj.transform.parent = _Parent.transform;
			_list.Add (Set_obj);
		}
	}
	
	public GameObject Get_Rocket()
	{
		if (_list.Count > 0) 
		{ 
			GameObject Get_Rocket = _list[0];
			Get_Rocket.SetActive (true);
			_list.RemoveAt (0);
			return Get_Rocket;
		} 
		else
			return null;
	}
	
	public void Reset_SoldierArmy_list()
	{
		_list.Clear ();
	}


}
