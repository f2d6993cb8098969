/*
 * On Start, sets the shared Ship2 bullet pool's cap to 10, then instantiates 10 bullets at this
 * object's pose. Each bullet is parented to this object and handed to the pool, which deactivates
 * it.
 */
using UnityEngine;

public class Ship2_Bullet_Pack1 : MonoBehaviour {
	
	public GameObject Ship2_Bullet_1;

	Ship2_Bullet_1_Factory factory;


	void Start () 
	{	
		factory = Ship2_Bullet_1_Factory.Ship2_Bullet_1_Instance;
		// The cap must be set before initBullet runs, because the pool rejects any object once its
		// count reaches Ship2_max.
		factory.Ship2_max = 10;

		initBullet ();
	}

	void initBullet()
	{
		for (int i = 0; i < factory.Ship2_max; i++) 
		{
			
			GameObject Ship2_bullet = Instantiate(Ship2_Bullet_1, transform.position, transform.rotation) as GameObject;

			Ship2_bullet.transform.parent = transform;
			factory.setShip2_Bullet_1_Bullets(Ship2_bullet);
		}
	}
}
