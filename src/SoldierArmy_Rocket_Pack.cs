/*
 * On Start, sets the shared soldier rocket pool's cap to 10, then instantiates 10 rockets at this
 * object's pose. Each rocket is parented here and passed to the pool, which deactivates it.
 */
using UnityEngine;

public class SoldierArmy_Rocket_Pack : MonoBehaviour {

	public GameObject SoldierArmyRocket;
	
	SoldierArmy_Factory factory;
	
	
	void Start () 
	{	
		factory = SoldierArmy_Factory.SoldierArmy_Instance;
		// The cap has to come first, because the pool refuses every object while its count is at
		// or above the cap.
		factory.SoldierArmy_max = 10;
		
		initRocket ();
	}
	
	void initRocket()
	{
		for (int i = 0; i < factory.SoldierArmy_max; i++) 
		{
			
			GameObject SoldierArmy_temp = Instantiate(SoldierArmyRocket, transform.position, transform.rotation) as GameObject;
			
			SoldierArmy_temp.transform.parent = transform;
			factory.setSoldierArmy_Bullets(SoldierArmy_temp);
		}
	}
}
