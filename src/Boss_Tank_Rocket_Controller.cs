/*
 * Launches BossTankRocket entries in rotation, one every Obj_timer seconds while not paused,
 * detaching each from this object so it moves on its own. OnEnable hides them all and restarts at
 * index 0. The index moves on the frame after a launch and wraps after 9, so the array needs at
 * least ten entries.
 */
using UnityEngine;

public class Boss_Tank_Rocket_Controller : MonoBehaviour {
	
	public float Obj_timer ;
	public GameObject[] BossTankRocket ;

	private float timer = 0 ; 
	private int total_childs;
	private int _counter = 0 ;
	private bool _count = false ;

	void OnEnable(){
		
		_counter = 0;
		_count = false ;

		for(int i = 0 ; i < BossTankRocket.Length ; i++){

			BossTankRocket[i].SetActive(false);

		}

    }

    void Update() {

        if (!Communication.pause) {

            if (_count) {
                _counter++;
                _count = false;
            }

            if (_counter > 9) {
                _counter = 0;
            }
            timer += Time.deltaTime;
            if (timer > Obj_timer) {
                _count = true;
                BossTankRocket[_counter].SetActive(true);
                BossTankRocket[_counter].transform.parent = null;
                timer = 0;
            }
        }

	}

}
