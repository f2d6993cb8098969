/*
 * Gives each launcher its own rocket pool. Start spawns Max_Rockets inactive child rockets.
 * Fire_SoldierBlue turns on the flame animation and activates the oldest pooled rocket. Each
 * rocket later returns itself through Set_Rocket.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoldierBlue_RocketController : MonoBehaviour {
	
		public int Max_Rockets;
		public GameObject Rocket;
		public GameObject _Parent;
		public List<GameObject> _list = new List<GameObject>();
		private Animator anim;
		// Use this for initialization
		void Start () {
		
				anim = GetComponent<Animator>();
				anim.SetBool("flame",false);
				for(int i = 0; i < Max_Rockets; i++){
						GameObject Rock = Instantiate(Rocket,transform.position,transform.rotation) as GameObject;
						Rock.transform.parent = transform;
						// Rockets use this reference on enable to find their spawn point and the
						// pool to return to.
						Rock.GetComponent<SoldierBlue_RocketMovement>()._Parent = gameObject;
						Set_Rocket(Rock);
				}
	}
	
		
		public void Fire_SoldierBlue(){
		
				anim.SetBool("flame",true);
				// The returned rocket is ignored. If the pool is empty, the flame still plays but
				// nothing launches.
				Get_Rocket();
		}
		
		public void Stop_Flame(){
			anim.SetBool("flame",false);	
		}
		
		public void Set_Rocket(GameObject Set_obj){
				if(_list.Count < Max_Rockets)
				{
						Set_obj.SetActive(false);
						_list.Add(Set_obj);
				}
		}
		
		public GameObject Get_Rocket(){
				if(_list.Count > 0)
				{
						GameObject Rock = _list[0];
						Rock.SetActive(true);
						Rock.transform.parent = _Parent.transform;
						_list.RemoveAt(0);
						return Rock;	
				}
				return null;
		}
		
		public void Reset_SoldierBlue_list()
		{
				_list.Clear();
		}
}
