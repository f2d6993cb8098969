/*
 * Drives one pooled Ship2 bullet. Each time the bullet is enabled, it restores its speed from
 * Ship2_Bullet_1_newSpeed, moves to the object named "Ship2_Gun_Pos1", copies that object's
 * rotation, and hides its three hit effects. It then travels along its local x axis until it
 * collides with "Helicopter" or "ground", where it stops and shows all three effects.
 */
using UnityEngine;

public class Ship2_Bullet_1_Movement : MonoBehaviour {

	public float Ship2_Bullet_1_Speed;
	public float Ship2_Bullet_1_newSpeed;
	public GameObject Ship2_Bullet_1_Position;

	public GameObject HitAnimation1;
	public GameObject HitAnimation2;
	public GameObject HitAnimation3;
	
	void OnEnable () 
	{
		// Restores the speed because a previous hit set it to 0.
		Ship2_Bullet_1_Speed = Ship2_Bullet_1_newSpeed;
		Ship2_Bullet_1_Position = GameObject.Find ("Ship2_Gun_Pos1");
		gameObject.transform.position = Ship2_Bullet_1_Position.transform.position;
		gameObject.transform.rotation = Ship2_Bullet_1_Position.transform.rotation;

		HitAnimation1.SetActive (false);
		HitAnimation2.SetActive (false);
		HitAnimation3.SetActive (false);
	}

	void Update () 
	{
		// The movement is in local space, so the rotation copied from the gun position sets the
		// direction of flight.
		transform.Translate (Time.deltaTime * Ship2_Bullet_1_Speed, 0f, 0f);
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.collider.tag == "Helicopter") {
			Ship2_Bullet_1_Speed = 0;
			HitAnimation1.SetActive (true);
			HitAnimation2.SetActive (true);
			HitAnimation3.SetActive (true);

		}

		if (other.collider.tag == "ground") {
			Ship2_Bullet_1_Speed = 0;
			HitAnimation1.SetActive (true);
			HitAnimation2.SetActive (true);
			HitAnimation3.SetActive (true);

		}

	}
}
