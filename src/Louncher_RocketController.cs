using UnityEngine;

public class Louncher_RocketController : MonoBehaviour {
	//variables
	public float Obj_timer;
	private float timer;
	public GameObject[] Rockets;
	int total_childs;
	int _counter;
	bool _count;
	//set the timer and store the number of children in the object
	void OnEnable(){
		// Holds the highest usable index, one less than the child count; children move out as
		// rockets detach, so this depends on the moment of enabling.
		total_childs = transform.childCount - 1;
		Obj_timer =  GameInformation.InfoControl.Louncher_FireRate;
		_counter = 0;
		_count = false;
		for(int i = 0; i < Rockets.Length; i++)
		{
			Rockets[i].SetActive(false);
		}
	}
	//updates timer and controls time for before taking the object
	//from the list an activating it. also controls how many bullets to be fired in burst
	void Update(){
		if(Communication.pause == false){
			timer += Time.deltaTime;
			
			// The index is moved forward on the frame after a shot and wraps past total_childs, so
			// rockets fire in turn; Rockets must have more than total_childs entries.
			if(_count == true){
				_counter++;
				_count = false;
			}
			if(_counter > total_childs){
				_counter = 0;
			}
			if(timer > Obj_timer){
				_count = true;
				Rockets[_counter].SetActive(true);
				// Detaching lets the rocket fly independently of the launcher; it is reparented on
				// reset.
				Rockets[_counter].transform.parent = null;
				timer = 0;
				
			}
		}
		
	}
}
