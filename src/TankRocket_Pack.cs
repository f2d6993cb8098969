/*
 * At startup, fills the shared Tank_Factory pool with ten rocket prefab instances parented to this
 * object. The count is set first because setTank_Bullets stops accepting objects at Tank_max.
 */
using UnityEngine;

public class TankRocket_Pack : MonoBehaviour {
	
		
		 public GameObject TankRocket;
		 private Tank_Factory factory;
		 // Use this for initialization
		 void Start () {
					factory = Tank_Factory.Tank_Instance;
					factory.Tank_max = 10;
					initRocket();
			}
			private void initRocket(){
					for (int counter = 0; counter < factory.Tank_max; counter++)
		   	  		{
						GameObject Rocket1 = Instantiate(TankRocket,transform.position,transform.rotation)as GameObject;
						Rocket1.transform.parent = transform;
			            factory.setTank_Bullets(Rocket1);
		   			}
			}
}
