/*
 * Every ObjectTime seconds, takes the next bullet from the shared Ship2 bullet pool, which
 * activates it. An empty pool returns null, and the result is ignored.
 */
using UnityEngine;

public class Ship2_Bullet_1_Controller : MonoBehaviour {
	
	public float ObjectTime;
	float time;
	Ship2_Bullet_1_Factory factory;
	
	
	void Start () {
		
		factory = Ship2_Bullet_1_Factory.Ship2_Bullet_1_Instance;
		
	}

	void Update () {

		time += Time.deltaTime;
		if(time > ObjectTime)
		{
			factory.getShip2_Bullet_1_Bullets();
			// Resetting to 0 rather than subtracting ObjectTime drops the overshoot, so intervals
			// run slightly longer than ObjectTime.
			time = 0;
		}
	}
}
