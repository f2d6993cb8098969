/*
 * Launches pooled missiles in a fixed rotation, one every Obj_timer seconds while not paused.
 * OnEnable hides them all and restarts at index 0. Each launch activates Missiles[_counter] and
 * detaches it from this object.
 */
using UnityEngine;

public class Boss_Helicopter_MissileController : MonoBehaviour {

	public float Obj_timer;
	public GameObject[] Missiles;

	private float timer = 0 ; 
	private int total_childs;
	private int _counter = 0 ;
	private bool _count = false ;

	void OnEnable(){

		_counter = 0;
		_count = false ;

		for(int i = 0 ; i < Missiles.Length ; i++){

			Missiles[i].SetActive(false);

		}

	}

	void Update () {

        if (!Communication.pause) {

            if (_count) {
                _counter++;
                _count = false;
            }

            // Wrapping after 9 means indices 0 to 9 are used, so Missiles needs at least ten
            // entries.
            if (_counter > 9) {
                _counter = 0;
            }
		
            timer += Time.deltaTime;
            if(timer > Obj_timer){
                _count = true ;
                Missiles[_counter].SetActive(true);
                Missiles[_counter].transform.parent = null ;
                timer = 0;
            }

        }
	
	}

}
