/*
 * Moves a bomb right until it passes a point just short of an enemy, then turns it downward and
 * doubles its step until a collision with an enemy or the ground sets Speed to zero and shows the
 * hit effect.
 */
using UnityEngine;

public class BombMovement : MonoBehaviour {

	public GameObject HitAnimation;

	public float Speed;
	public float turnSpeed;
	public float Bomb_TPoint;
	GameObject[] enemies;
	bool Enemy_Detected;
	bool isEnemy;

	// Use this for initialization
	void OnEnable () 
	{
		Speed = 5f;
		Enemy_Detected = false;
		HitAnimation.SetActive(false);

		enemies = GameObject.FindGameObjectsWithTag("Enemy");
	}
	
	// Update is called once per frame
	void Update ()
	{
		for (int _s = 0; _s < enemies.Length; _s++)
		{
			// Uses the last enemy found at enable, minus one unit; with no enemies the loop does
			// not run and the point keeps its previous value.
			Bomb_TPoint = enemies[enemies.Length - 1].transform.position.x - 1;
		}
		if (transform.position.x < Bomb_TPoint)
		{
			transform.Translate(Time.deltaTime * Speed, 0, 0);
		}
		if (transform.position.x > Bomb_TPoint)
		{
			Enemy_Detected = true;
		}
	}

	void FixedUpdate()
	{
		if (Enemy_Detected)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, 0, -90), turnSpeed * Time.deltaTime);
			transform.Translate(Speed * Time.deltaTime * 2, 0, 0);
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.collider.tag == "Enemy")
		{ 
			Speed = 0;
			HitAnimation.SetActive(true);
		}
		if (other.collider.tag == "ground")
		{
            Speed = 0;
            HitAnimation.SetActive(true);
		}
	}
}
