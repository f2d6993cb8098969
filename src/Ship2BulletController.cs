/*
 * Fires Bullets in rotation each Obj_timer seconds while unpaused, detaching each one as it fires.
 * The index advances the frame after firing and wraps after 14, so it uses entries 0 to 14.
 */
using UnityEngine;

public class Ship2BulletController : MonoBehaviour {
	public float Obj_timer;
	private float timer;
	public GameObject[] Bullets;
	int total_childs;
	int _counter;
	bool _count;
	void OnEnable(){
		_counter = 0;
		_count = false;
		for(int i = 0; i < Bullets.Length; i++)
		{
			Bullets[i].SetActive(false);
		}
	}
	
	void Update(){
		if(Communication.pause == false){
			if(_count == true){
				_counter++;
				_count = false;
			}
			if(_counter > 14){
				_counter = 0;
			}
			
			// The flag is static, so one value gates every Ship2 bullet controller at once.
			if(Ship2_Activate_OnDetecting_Player.Bullets_Active == true){
				timer += Time.deltaTime;
				
				if(timer > Obj_timer){
					_count = true;
					Bullets[_counter].SetActive(true);
					Bullets[_counter].transform.parent = null;
					timer = 0;
					
				}
			}
		}
		
		
	}
}
