using UnityEngine;

public class SoldierArmyHitDeactivate : MonoBehaviour {

	SoldierArmyMovement _reset;

	void Start () 
	{
		// The parent must carry SoldierArmyMovement. It is looked up once, in Start.
		_reset = transform.parent.transform.gameObject.GetComponent<SoldierArmyMovement>();
	}
	
	public void Reset_SoldierArmyRocket()
	{
		_reset.Reset_SA ();
	}
}
