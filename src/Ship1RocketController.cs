/*
 * Each time the timer passes ObjectTime, it takes and activates the next pooled bullet from the
 * Ship_Factory singleton, then restarts the timer.
 */
using UnityEngine;

public class Ship1RocketController : MonoBehaviour {
	//variables
	public float ObjectTime;
	private float time;
	private Ship_Factory factory;
	void Start(){
		factory = Ship_Factory.Ship_Instance;

	}
	void Update(){
		//controls the spawn rate of bullets
		time += Time.deltaTime;
		
		if(time > ObjectTime){
			factory.getShip_Bullets();
			time = 0;
		}
		
	}
	
}
