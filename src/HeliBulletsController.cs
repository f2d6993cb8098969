/*
 * Pools Max_Bullets helicopter bullets made at Start, each pointing back here through _Parent, and
 * fires them in bursts. Start_Fire releases one bullet at once and two more after 0.03 and 0.06
 * seconds, and each release sets the fire and casing flags on HeliGunFire. Bullet_Fire bursts only
 * while Firing_Controller.HeliBullets is set; Activate_Bullets sets that flag and clears the three
 * bomb flags.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class HeliBulletsController : MonoBehaviour {
	
	public int Max_Bullets;
	public GameObject Bullet;
	public GameObject HeliGunFire;
	private Animator FireAnim;
	
	public List<GameObject> _list = new List<GameObject>();
	
	void Start () {
		for(int i=0; i<Max_Bullets; i++){
			GameObject t = Instantiate(Bullet, transform.position, transform.rotation) as GameObject;
			t.transform.parent = transform;
			t.GetComponent<BulletMovement>()._Parent = gameObject;
			Set_Bullets(t);
		}
		// Get_Bullets uses FireAnim, so no burst can fire before Start has set it.
		FireAnim = HeliGunFire.GetComponent<Animator>();
	}
	
	public void Set_Bullets(GameObject Set_obj){
		
		
		if(_list.Count < Max_Bullets){
			Set_obj.SetActive(false);
			_list.Add(Set_obj);
		}
		
	}	
/////////////////////////// GET_BULLETS
	public GameObject Get_Bullets(){
		
		if(_list.Count > 0)
		{
			FireAnim.SetBool("fire", true);
			FireAnim.SetBool("casing", true);
			GameObject obj = _list[0];
			obj.SetActive(true);
			obj.transform.parent = null;
			_list.RemoveAt(0);
			return obj;
		}
		return null;
	}

	public void Reset_AirGun_list()
	{
		_list.Clear ();
	}

	public void Bullet_Fire(){
		if(Firing_Controller.HeliBullets){
			Start_Fire();
		}
	}
	
	public void Activate_Bullets(){
		Firing_Controller.HeliBullets = true;
		Firing_Controller.HeliBomb = false;
		Firing_Controller.HeliBomb2 = false;
		Firing_Controller.HeliBomb3 = false;
	}

	/// <summary>
	/// If fewer than three bullets are pooled, the later releases return null and fire nothing.
	/// </summary>
	public void Start_Fire(){
		
		Get_Bullets();
		StartCoroutine(_First());
		StartCoroutine(_Second());
	}
	IEnumerator _First(){
		yield return new WaitForSeconds(0.03f);
		Get_Bullets();
	}
	IEnumerator _Second(){
		yield return new WaitForSeconds(0.06f);
		Get_Bullets();
	}
}
