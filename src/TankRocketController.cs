/*
 * Pools the rockets for one tank. Start instantiates Max_Rockets inactive children, each pointing
 * back here. Get_Rocket activates the oldest one and reparents it to _parent, and rockets come
 * back through Set_Rocket.
 */
using UnityEngine;
using System.Collections.Generic;

public class TankRocketController : MonoBehaviour {
	
		public int Max_Rockets;
		public GameObject Rocket;
		public GameObject _parent;
		public List<GameObject> _list = new List<GameObject>();
		// Use this for initialization
		void Start () {
	
		for(int i = 0; i < Max_Rockets; i++){
			GameObject Rock = Instantiate(Rocket,transform.position,transform.rotation) as GameObject;
			Rock.transform.parent = transform;
				Rock.GetComponent<TankRocketMovement>()._Parent = gameObject;
			Set_Rocket(Rock);
		}
	}
		
		public void Set_Rocket(GameObject Set_obj)
		{
				// When the pool is full, the object is ignored and stays active.
				if(_list.Count < Max_Rockets)
				{
						Set_obj.SetActive(false);
						_list.Add(Set_obj);
				}
		}
		
		public GameObject Get_Rocket()
		{
				if(_list.Count > 0)
				{
						GameObject Rock = _list[0];
						Rock.SetActive(true);
						Rock.transform.parent = _parent.transform;
						_list.RemoveAt(0);
						return Rock;	
				}
				return null;
		}
		
		public void Reset_tank_list()
		{
				_list.Clear();
		}
}
