/*
 * Turns the tank gun to follow the object tagged Helicopter, found once in Start, but only within
 * a fixed arc.
 */
using UnityEngine;

public class Boss_Tank_Gun_movement : MonoBehaviour {
	private GameObject heli;
	private Vector2 movement;

	void Start () {
		heli = GameObject.FindGameObjectWithTag("Helicopter");
	}
	
	void Update () {

        if (!Communication.pause) {

            Vector3 pos = transform.position;
            Vector3 Target = heli.transform.position;

            movement = (Target - pos);
            movement.Normalize();
            float rot_z = Mathf.Atan2(movement.y, movement.x) * Mathf.Rad2Deg;


            // Example: a target up and to the left at 150 degrees rotates the gun. Straight left
            // gives 180, outside the open range, so the last rotation is kept.
            if (rot_z < 180 && rot_z > 130) {
                transform.rotation = Quaternion.Euler(0f, 0f, rot_z);
            }


        }

	}
}
