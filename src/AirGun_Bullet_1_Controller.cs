/*
 * Fills a plain AirGun_Bullet_1_Factory with ten bullets at Start, each pointing back to this
 * object through _parent, and then releases one every ObjectTime seconds.
 */
using UnityEngine;

public class AirGun_Bullet_1_Controller : MonoBehaviour {

	public GameObject AirGun_Bullet;
	public float ObjectTime;
	private float time;
	/// <summary>
	/// Each gun keeps its own pool; its bullets return to it through their _parent.
	/// </summary>
	public AirGun_Bullet_1_Factory factory;
	
	
	
	void Start () {
		factory = new AirGun_Bullet_1_Factory();
		factory.AirGun_max = 10;
		initBullet();
	 }
 
	 void initBullet (){
		for(int i=0; i<factory.AirGun_max; i++){
			GameObject bullet = Instantiate(AirGun_Bullet, transform.position, transform.rotation) as GameObject;
			// Bullets are parented here first, because the factory does not reparent the ones it
			// stores.
			bullet.transform.parent = transform;
			bullet.GetComponent<AirGun_Bullet_1_Movement>()._parent = gameObject;
			factory.setAirGun_Bullet_1_Bullets(bullet);
		} 
	 }
	void Update () {
		
		time += Time.deltaTime;
		if(time > ObjectTime){
			factory.getAirGun_Bullet_1_Bullets();
			time = 0f;
		}
	}
}
