/*
 * Forwards Reset_Ship2Bullet to ResetShip2Bullets on the parent's Ship2BulletMovement, which it
 * looks up each time it is enabled.
 */
using UnityEngine;

public class Ship2_Bullet_1_hit_deactivate : MonoBehaviour {

	Ship2BulletMovement _reset;
	
	void OnEnable ()
	{
		_reset = transform.parent.transform.gameObject.GetComponent<Ship2BulletMovement>();
	}
	
	public void Reset_Ship2Bullet()
	{
		_reset.ResetShip2Bullets ();

	}
}
