/*
 * Launches BossTankMissile entries in rotation, one every Obj_timer seconds while not paused,
 * detaching each from this object. The index moves on the frame after a launch and wraps after 4.
 * Only the first five entries are ever used, so the array needs at least five.
 */
using UnityEngine;

public class Boss_Tank_Missiles_Controller : MonoBehaviour {
	
	public float Obj_timer ;
	public GameObject[] BossTankMissile ;

	private float timer = 0 ; 
	private int total_childs;
	private int _counter = 0 ;
	private bool _count = false ;

	void OnEnable(){
		
		_counter = 0;
		_count = false ;

		for(int i = 0 ; i < BossTankMissile.Length; i++){

			BossTankMissile[i].SetActive(false);

		}

    }

    void Update() {

        if (!Communication.pause) {

            if (_count) {
                _counter++;
                _count = false;
            }

            if (_counter > 4) {
                _counter = 0;
            }
            timer += Time.deltaTime;
            if (timer > Obj_timer) {
                _count = true;
                BossTankMissile[_counter].SetActive(true);
                BossTankMissile[_counter].transform.parent = null;
                timer = 0;
            }
        }

	}

}
