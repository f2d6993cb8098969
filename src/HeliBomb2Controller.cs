/*
 * Holds one helicopter's pool of Max_Bullets bombs, created in Start as children of this object.
 * Get_Bomb2 activates and detaches the oldest pooled bomb, and Bomb2Movement returns bombs through
 * Set_Bomb2. The static flags in Firing_Controller let only one weapon be selected at a time.
 * Bomb2_Fire fires only while this weapon is selected and missiles remain, and the count goes down
 * only when the pool actually hands out a bomb.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeliBomb2Controller : MonoBehaviour 
{
    public int Max_Bullets;
    public GameObject Bombs_2;
	public GameObject Flame;

	Animator fireAnim;

    public List<GameObject> _list = new List<GameObject>();
	
	void Start () 
	{
        for (int i = 0; i < Max_Bullets; i++) 
		{
            GameObject bullet = Instantiate(Bombs_2, transform.position, transform.rotation) as GameObject;
            bullet.transform.parent = transform;
            bullet.GetComponent<Bomb2Movement>()._Parent = gameObject;
            Set_Bomb2(bullet);
        }
			Firing_Controller.HeliBomb2 = false;
		// The object found by name replaces whatever Flame was set to in the inspector, and
		// Start_Fire uses fireAnim, so firing depends on Start having run.
		Flame = GameObject.Find ("HeliBombFire");
		fireAnim = Flame.GetComponent<Animator> ();
    }
    public void Set_Bomb2(GameObject Set_obj)
    {
        // Beyond the cap, a returned object is neither deactivated nor stored.
        if (_list.Count < Max_Bullets)
        {
            Set_obj.SetActive(false);
            _list.Add(Set_obj);
        }
    }

    public GameObject Get_Bomb2()
    {
        if (_list.Count > 0)
        {
            GameObject obj = _list[0];
            obj.SetActive(true);
            obj.transform.parent = null;
            _list.RemoveAt(0);
            return obj;
        }
        return null;
    }  
    
    public void Reset_Bomb2_list(){
        _list.Clear();
    }

    public void Bomb2_Fire()
	{
		if (Firing_Controller.HeliBomb2 && GameInformation.InfoControl.Missile2_Count > 0)
		{
            Start_Fire ();	
		}
	}
	/// <summary>
	/// Selecting this weapon clears the other three flags, so only this weapon fires.
	/// </summary>
	public void Activate_Bomb2()
	{
		Firing_Controller.HeliBomb2 = true;
		Firing_Controller.HeliBullets = false;
		Firing_Controller.HeliBomb = false;
		Firing_Controller.HeliBomb3 = false;
        
    }

	public void Deactivate_Bomb2()
	{
		Firing_Controller.HeliBomb2 = false;
	}

    public void Start_Fire()
	{	
		fireAnim.SetBool ("fire", true);
        // If the pool is empty the fire animation still starts but the count stays the same; for
        // example, with 3 missiles and no free bomb, the count remains 3.
        if (Get_Bomb2() != null)
		GameInformation.InfoControl.Missile2_Count --;
	}
}
