/*
 * Moves an enabled crate from the object tagged CrateController toward the lower left at a random
 * speed from 1 to 4. Its vertical rate is 2.5 times slower than its horizontal rate. Pausing stops
 * both the crate and its child's animator. Leaving a box around the camera deactivates the crate
 * and restarts the crate timer.
 */
using UnityEngine;

public class Crate_Movement : MonoBehaviour {
	
	private GameObject _Parent;
	private Crate_Controller _controler;
	private float speed;
	private float newSpeed;
	
	private Animator anim;

	void OnEnable () {
		
		newSpeed = Random.Range(1f, 4f);
		speed = -newSpeed;
		_Parent = GameObject.FindGameObjectWithTag("CrateController");
		transform.position = _Parent.transform.position;
		anim = transform.GetChild(0).GetComponent<Animator>();
	}
	void Update () {
		if(Communication.pause){
			speed = 0;
			anim.speed = 0;
		}else{
			speed = -newSpeed;
			anim.speed = 1;
		}
		
		    // The left and top limits are 10 units from the camera; the bottom and right limits
		    // are 12.
		    if(transform.position.x < Camera.main.transform.position.x - 10f||transform.position.y > Camera.main.transform.position.y + 10f)
            {
				 Crate_Controller.Activate_timer = true;
				 transform.parent = _Parent.transform;
				 gameObject.SetActive(false);
            }
			if(transform.position.y < Camera.main.transform.position.y - 12f||transform.position.x > Camera.main.transform.position.x + 12f)
            {
				 Crate_Controller.Activate_timer = true;
				 transform.parent = _Parent.transform;
				 gameObject.SetActive(false);
            }
		if(!Communication.pause){
			transform.Translate(Vector2.right * Time.deltaTime * speed);
			// speed is negative, so both moves go backward. Example: newSpeed 2.5 moves the crate
			// 2.5 left and 1 down per second.
			transform.Translate(Vector2.up * Time.deltaTime * speed / 2.5f);
		}
	}	
}
