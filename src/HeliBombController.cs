/*
 * Keeps a fixed pool of tap-guided bombs and fires them on request. Start creates Max_Bullets
 * inactive copies parented here. Get_Bomb hands out the oldest entry, and Set_Bomb, which the
 * bombs call themselves, puts one back. Activate_Bomb and Deactivate_Bomb switch the shared
 * Firing_Controller flags that decide which weapon a tap fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeliBombController : MonoBehaviour {
	
	public int Max_Bullets;
	public List<GameObject> _list = new List<GameObject>();
	
	public GameObject TapSelection;
	public GameObject Bombs;
    public GameObject Flame;
    Animator fireAnim;
	
	void Start ()
	{
		for (int _s = 0; _s < Max_Bullets; _s++)
		{
			GameObject tmpbullet = Instantiate(Bombs, transform.position, transform.rotation)  as GameObject;
			tmpbullet.transform.parent = transform;
			tmpbullet.GetComponent<Bomb_movement_byTap_enemy>()._Parent = this.gameObject;
			Set_Bomb(tmpbullet);
		}

		Firing_Controller.HeliBomb = false;
        Flame = GameObject.Find("HeliBombFire");
		fireAnim = Flame.GetComponent<Animator>();

	}
	
	public void Set_Bomb(GameObject Set_obj)
	{
		// Once the list holds Max_Bullets entries, extra objects are ignored and left active.
		if (_list.Count < Max_Bullets)
		{
			Set_obj.SetActive(false);
			_list.Add(Set_obj);
		}
	}
	
	public GameObject Get_Bomb()
	{
		if (_list.Count > 0)
		{
			GameObject Get_obj = _list[0];
			// Activating runs the bomb's OnEnable, which moves it to this object's pose before it
			// is unparented.
			Get_obj.SetActive(true);
			Get_obj.transform.parent = null;
			_list.RemoveAt(0);
			return Get_obj;
		}
		return null;
	}
	
	public void Reset_HeliBomb_list()
	{ 
		// Only empties the list; pooled objects keep their current active state and parent.
		_list.Clear();
	}

	public void Bomb_Fire()
	{
		if (Firing_Controller.HeliBomb && GameInformation.InfoControl.Missile_Count > 0)
        {
            Start_Fire();
        }
	}

    public void Activate_Bomb()
    {
        TapSelection.SetActive(true);
        Firing_Controller.HeliBomb = true;
        Firing_Controller.HeliBullets = false;
        Firing_Controller.HeliBomb2 = false;
        Firing_Controller.HeliBomb3 = false;
    }

    public void Deactivate_Bomb()
    {
        TapSelection.SetActive(false);
        Firing_Controller.HeliBomb = false;
    }
    public void Start_Fire()
    {
        fireAnim.SetBool("fire", true);
        // Missile_Count drops by one only when a bomb leaves the pool.
        if (Get_Bomb() != null)
        GameInformation.InfoControl.Missile_Count--;
    }

}
