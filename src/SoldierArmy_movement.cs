/*
 * Each time it is enabled, places a soldier rocket at the object named
 * "SoldierArmy_Rocket_Position" and hides its hit effect. The rocket then flies along its local y
 * axis until a collision with "Helicopter" or "ground" stops it and shows the effect.
 */
using UnityEngine;

public class SoldierArmy_movement : MonoBehaviour {
	
	public float SoldierArmyRocket_Speed;
	public GameObject SoldierArmyRocket_Position;
	public GameObject HitAnimation;
	
	void OnEnable() 
	{
		// A fixed 5 on every enable, which also undoes the zero speed set by a previous hit.
		SoldierArmyRocket_Speed = 5f;
		SoldierArmyRocket_Position = GameObject.Find ("SoldierArmy_Rocket_Position");
		gameObject.transform.position = SoldierArmyRocket_Position.transform.position;
		gameObject.transform.rotation = SoldierArmyRocket_Position.transform.rotation;
		
		HitAnimation.SetActive (false);
	}
	
	void Update () 
	{
		transform.Translate (0, Time.deltaTime * SoldierArmyRocket_Speed , 0);
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.collider.tag == "Helicopter") {
			SoldierArmyRocket_Speed = 0;
			HitAnimation.SetActive (true);
		}
		
		if (other.collider.tag == "ground") {
			SoldierArmyRocket_Speed = 0;
			HitAnimation.SetActive (true);
		}
	}
}
