/*
 * At startup, fills the shared SoldierBlue_Factory pool with ten instances of the rocket prefab,
 * parented to this object.
 */
using UnityEngine;

public class SoldierBlue_Rocket_Pack : MonoBehaviour {
	
		public GameObject SoldierBlueRocket;
		private SoldierBlue_Factory factory;
	
		// Use this for initialization
		void Start () {
		factory = SoldierBlue_Factory.SoldierBlue_Instance;
		// This is set before filling because setSoldierBlue_Bullets rejects objects once the count
		// reaches SoldierBlue_max.
		factory.SoldierBlue_max = 10;
		initRocket();
	}
	private void initRocket(){
		for (int counter = 0; counter < factory.SoldierBlue_max; counter++)
		{
			GameObject Rocket1 = Instantiate(SoldierBlueRocket,transform.position,transform.rotation)as GameObject;
			Rocket1.transform.parent = transform;
            factory.setSoldierBlue_Bullets(Rocket1);
		}
	}
}
