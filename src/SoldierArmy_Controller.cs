/*
 * s_a_fire takes the next rocket from the shared SoldierArmy_Factory pool, which activates it. An
 * empty pool returns null, which is ignored.
 */
using UnityEngine;

public class SoldierArmy_Controller : MonoBehaviour {

	SoldierArmy_Factory factory;
	
	void Start () 
	{
		factory = SoldierArmy_Factory.SoldierArmy_Instance;
	}

	public void s_a_fire()
	{
		factory.getSoldierArmy_Bullets();
	}

}
