/*
 * Fires a ship's rockets in rotation. When enabled, it hides each entry in test_obj and sets that
 * rocket's _Parent to this object, so resets return the rocket here. While unpaused and the
 * grandparent's Rockets_Active is on, each Obj_timer seconds it sets "flame", activates the
 * current rocket and detaches it.
 */
using UnityEngine;

public class Ship1_RocketController : MonoBehaviour {
	//variables
	public float Obj_timer;
	private float timer;
	public GameObject[] test_obj;
	int total_childs;
	private Animator anim;
	int _counter;
	bool _count;
	void OnEnable(){
		anim = transform.parent.transform.parent.GetComponent<Animator>();
		anim.SetBool("flame",false);
		_counter = 0;
		_count = false;
		for(int i = 0; i < test_obj.Length; i++)
		{
			test_obj[i].SetActive(false);
			test_obj[i].GetComponent<Ship_RocketMovement>()._Parent = gameObject;

		}
	}
	
	void Update(){
		if(Communication.pause == false){
			// The index advances the frame after firing and wraps after 9. Example: after index 9
			// fires, it becomes 10, then 0. test_obj needs at least ten entries.
			if(_count == true){
				_counter++;
				_count = false;
			}
			if(_counter > 9){
				_counter = 0;
			}

			if(transform.parent.transform.parent.GetComponent<Ship1_Activate_OnDetecting_Player>().Rockets_Active == true){
				timer += Time.deltaTime;

				// Fires only while its ship's Rockets_Active flag is on; the timer waits while it
				// is off.
				if(timer > Obj_timer){
					anim.SetBool("flame",true);
					_count = true;
					test_obj[_counter].SetActive(true);
					// Detaching lets the rocket fly without following the ship.
					test_obj[_counter].transform.parent = null;
					timer = 0;

				}
			}
		}

		
	}
}
