using UnityEngine;

public class Ship1Rocket_Pack : MonoBehaviour {
	public GameObject Ship1Rocket;
	private Ship_Factory Ships_factory;

	void Start () {
		Ships_factory = Ship_Factory.Ship_Instance;
		// Sets the pool cap to 10 before filling, since setShip_Bullets refuses everything past
		// Ship_max.
		Ships_factory.Ship_max = 10;
		initRocket();
	}
	//initalizes the bullets by creating the set and inserting it into a Container
	private void initRocket(){
		for( int i = 0; i < Ships_factory.Ship_max; i++ ){
			// Instances start under this pack's transform; the pool deactivates them as it stores
			// them.
			GameObject obj = Instantiate( Ship1Rocket, transform.position, transform.rotation ) as GameObject;
			obj.transform.parent = transform;
			Ships_factory.setShip_Bullets(obj);
		}
	}

}
