using UnityEngine;

public class AirGun_Bullet_1_Hit_Deactivate : MonoBehaviour {

	public GameObject Parent;

	//Called by Event when animation Frame Changes	
	public void ResetShipRocket(){

		// Returns Parent to its gun's pool before this object hides itself.
		Parent.GetComponent<AirGun_Bullet_1_Movement>()._parent.GetComponent<AirGun_Bullet_1_Controller>().factory.setAirGun_Bullet_1_Bullets(Parent);
		this.gameObject.SetActive(false);
	}
}
