/*
 * Lets the hit effect return its bullet: BulletReset calls ResetHeliBullets on the BulletMovement
 * found two parents up.
 */
using UnityEngine;

public class HeliBullet_HitDeactivate : MonoBehaviour {
	
	private BulletMovement _reset;
	
	void OnEnable () {
		_reset = transform.parent.transform.parent.gameObject.GetComponent<BulletMovement>();
	}
	
	public void BulletReset(){
		_reset.ResetHeliBullets();
	}
}
