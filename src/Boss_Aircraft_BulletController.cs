/*
 * Fires the boss aircraft's bullets in turn: every Obj_timer seconds it activates the next bullet
 * and detaches it from this object.
 */
using UnityEngine;

public class Boss_Aircraft_BulletController : MonoBehaviour
{
	float timer;
	public float Obj_timer;
	
	public GameObject[] Bullets;
	int total_childs;
	
	int _counter;
	bool _count;

	void OnEnable ()
	{
		_counter = 0;
		_count = false;
		
		for (int _i = 0; _i < Bullets.Length; _i++)
		{
			Bullets[_i].SetActive(false);
			Bullets[_i].GetComponent<Boss_Aircraft_Bullet_movement>()._Parent = this.gameObject;
		}
	}
	
	void Update ()
	{
		if (!Communication.pause)
		{
			if(_count)
			{
				// The index advances on the frame after a shot and wraps from 10 to 0, so Bullets
				// needs at least ten entries.
				_counter++;
				_count = false;
			}
			
			if (_counter > 9)
			{
                _counter = 0;
			}
			
			timer += Time.deltaTime;
			
			if (timer > Obj_timer)
			{
				_count = true;

				Bullets[_counter].SetActive(true);
				Bullets[_counter].transform.parent = null;

				timer = 0;
			}
		}
	}
}
