/*
 * Forwards Reset_TankRocket to the TankRocketMovement on the parent, which returns that rocket to
 * its launcher's pool.
 */
using UnityEngine;

public class TankRocketHitDeactivate : MonoBehaviour {

		private TankRocketMovement _reset;
	
		// Use this for initialization
		void Start () {
				_reset = transform.parent.transform.gameObject.GetComponent<TankRocketMovement>();
		}
		public void Reset_TankRocket(){
			_reset.Reset_tankRocket();
		}
}
