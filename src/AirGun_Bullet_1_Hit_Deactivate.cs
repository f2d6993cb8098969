using UnityEngine;

public class AirGun_Bullet_1_Hit_Deactivate : MonoBehaviour {

	public GameObject Parent;

	//Called by Event when animation Frame Changes	
	public void ResetShipRocket(){

		// Returns Parent to the shared pool before this object hides itself.
		AirGun_Bullet_1_Controller.factory.setAirGun_Bullet_1_Bullets(Parent);
		this.gameObject.SetActive(false);
	}
}
