/*
 * Cycles through the fixed BossBullets array, activating and unparenting the next bullet every
 * Obj_timer seconds. Enabling this object deactivates every bullet and restarts at index 0.
 */
using UnityEngine;

public class Boss_tank_gunner_bulletController : MonoBehaviour {
	
	public float Obj_timer;
	public GameObject[] BossBullets;
	private float timer;
	private int total_childs;
	private int _counter;
	private bool _count;
	
	void OnEnable () {
		_counter = 0;
		_count = false;
		for(int i=0; i<BossBullets.Length; i++){
			BossBullets[i].SetActive(false);
		}
	}
	
	void Update () {
		if(!Communication.pause){
			if(_count){
				_counter ++;
				_count = false;
			}
			// Indexes run from 0 to 9 and then wrap, so the array needs at least ten entries.
			if(_counter > 9){
				_counter = 0;
			}
			timer += Time.deltaTime;
			if(timer > Obj_timer){
				_count = true;
				BossBullets[_counter].SetActive(true);
				BossBullets[_counter].transform.parent = null;
				timer = 0f;
			}
		}
	}
}
