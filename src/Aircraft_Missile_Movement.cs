/*
 * Drives one pooled missile aimed at the object tagged Helicopter. Each enable restarts it from
 * its parent's pose and fixes a heading toward the helicopter once. Update flies it along its
 * local x, turns it to that heading, and hides it back under its parent once it leaves the camera
 * area. A trigger hit with the helicopter or ground stops it and starts the hit animation.
 */
using UnityEngine;

public class Aircraft_Missile_Movement : MonoBehaviour {
	
	public float MissileSpeed;
	public float newMissileSpeed;
	float timer;
	public GameObject _Parent;

	Animator anim;
	Vector2 movement;
	GameObject heli;
	float targetAngle;

	// Use this for initialization
	void OnEnable ()
	{
		MissileSpeed = newMissileSpeed;
		transform.position = _Parent.transform.position;
		transform.rotation = _Parent.transform.rotation;
		anim = GetComponent<Animator>();
		anim.SetBool("hit", false);
		heli = GameObject.FindGameObjectWithTag("Helicopter");
		movement = (heli.transform.position - transform.position);
		movement.Normalize();
		// The heading is computed once per launch, so later helicopter movement is not followed;
		// e.g. an offset of (3, 4) normalizes to (0.6, 0.8) and gives about 53.13 degrees.
		targetAngle = Mathf.Atan2( movement.y,  movement.x) * Mathf.Rad2Deg;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!Communication.pause)
		{
			if (transform.position.x < Camera.main.transform.position.x - 20 || transform.position.y > Camera.main.transform.position.y + 20)
			{
				this.gameObject.SetActive(false);
				transform.parent = _Parent.transform;
			}
			
			else if (transform.position.y < Camera.main.transform.position.y - 10 || transform.position.x > Camera.main.transform.position.x + 10)
			{
				this.gameObject.SetActive(false);
				transform.parent = _Parent.transform;
			}
			transform.Translate(Vector2.right * Time.deltaTime * MissileSpeed);
			
			timer += Time.deltaTime;
			// Until the timer first passes 0.25 seconds the missile flies along its parent's
			// rotation; after that it snaps to targetAngle.
			if(timer > (0.25f))
			{
				transform.rotation = Quaternion.Euler(0,0,targetAngle);
				timer = 0;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.collider2D.tag == "Helicopter")
		{
			MissileSpeed = 0f;
			anim.SetBool("hit", true);
        }
        if (other.collider2D.tag == "ground")
        {
            MissileSpeed = 0f;
            anim.SetBool("hit", true);
        }
    }

	public void ResetHeliMissiles()
	{
		anim.SetBool("hit", false);
		this.gameObject.SetActive(false);
		transform.parent = _Parent.transform;
	}
	
}
