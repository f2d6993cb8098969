/*
 * Keeps a pool of air-gun bullets. Start makes Max_Bullets copies, gives each this object as its
 * _Parent and stores them inactive. Update then releases the oldest stored bullet every
 * FireRate_AirGun_Rocket seconds, and bullets hand themselves back through Set_Bullets.
 */
using UnityEngine;

using System.Collections.Generic;

public class AirGunBulletController : MonoBehaviour {
	
	public int Max_Bullets;
	public GameObject Bullet;
	public GameObject _Parent;
	public float FireRate_AirGun_Rocket;
	private float time;
	
	public List<GameObject> _list = new List<GameObject>();
	
	void Start () {
		FireRate_AirGun_Rocket = GameInformation.InfoControl.AirGun_FireRate;
		for(int i=0; i<Max_Bullets; i++){
			GameObject bullet = Instantiate(Bullet, transform.position, transform.rotation) as GameObject;
			bullet.transform.parent = transform;
			bullet.GetComponent<AirGunBulletMovement>()._Parent = gameObject;
			Set_Bullets(bullet);
		}
	}
	void Update () {
		time += Time.deltaTime;
		if(time > FireRate_AirGun_Rocket){
			Get_Bullets();
			time = 0f;
		}
	}
	public void Set_Bullets(GameObject Set_obj){
		
		// A bullet offered when the pool already holds Max_Bullets is not stored, so the pool
		// never grows past that count.
		if(_list.Count < Max_Bullets){
			Set_obj.SetActive(false);
			Set_obj.transform.parent = _Parent.transform;
			_list.Add(Set_obj);
		}
		
	}	
/////////////////////////// GET_BULLETS
	public GameObject Get_Bullets(){
		
		if(_list.Count > 0)
		{
			GameObject bullet = _list[0];
			bullet.SetActive(true);
			// Unparenting lets the released bullet move in world space, free of the gun's
			// transform.
			bullet.transform.parent = null;
			_list.RemoveAt(0);
			return bullet;
		}
		return null;
	}

	public void Reset_AirGun_list()
	{
		_list.Clear ();
	}
}
