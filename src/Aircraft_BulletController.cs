/*
 * Keeps a pool of enemy bullets under this object and fires the first pooled one every ObjectTime
 * seconds of unpaused play. Each shot also sets "fire" on the animator two levels up. Bullets come
 * back through Set_Bullets, which hides them and holds at most Max_Bullets.
 */
using UnityEngine;
using System.Collections.Generic;
public class Aircraft_BulletController : MonoBehaviour {

	public int Max_Bullets; 
	public GameObject Bullet; 
	
	public float ObjectTime;
	float time;
	int total_bullets;
	Animator anim;

	public List<GameObject> _list = new List<GameObject> ();
	
	void OnEnable(){
		anim = transform.parent.transform.parent.GetComponent<Animator> ();
		anim.SetBool ("fire", false);
		
		// Max_Bullets are instantiated once; later enables reuse them.
		for (; total_bullets < Max_Bullets; ++total_bullets) {
			GameObject obj = Instantiate(Bullet,transform.position,transform.rotation)as GameObject;
			obj.transform.parent = transform ;
			obj.GetComponent<Aircraft_BulletMovement>()._Parent = this.gameObject;
			Set_Bullets(obj);
		}
	} 
	
	
	
	// Update is called once per frame
	void Update () {
		if(!Communication.pause){
			time += Time.deltaTime;
			
			if(time > (ObjectTime))
			{
				Get_Bullets();
				anim.SetBool ("fire", true);
				time = 0;
			}
		}
	}
	
	
	//Add to List
	public void Set_Bullets (GameObject Set_obj){
		
		if (_list.Count < Max_Bullets) {
			Set_obj.SetActive (false);
			_list.Add (Set_obj);
			
		}
	} 
	
	//Get From List
	public GameObject Get_Bullets (){
		
		// An empty pool returns null and fires nothing, though the caller still sets "fire".
		if (_list.Count > 0) {
			GameObject obj =_list[0];
			obj.SetActive (true);
			obj.transform.parent = null;
			_list.RemoveAt(0);
			return obj;
		}
		return null ;
	}
	
	public void Reset_Aircraft_list(){
		_list.Clear ();
	}
	
}
