/*
 * fire calls getSoldierBlue_Bullets on SoldierBlue_Factory's shared instance and discards the
 * result.
 */
using UnityEngine;

public class SoldierBlue_Controller : MonoBehaviour {

	SoldierBlue_Factory factory;
	
	void Start () {

		factory = SoldierBlue_Factory.SoldierBlue_Instance;

	}

	public void fire()
	{
		factory.getSoldierBlue_Bullets();
	}
}
