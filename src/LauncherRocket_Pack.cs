using UnityEngine;

public class LauncherRocket_Pack : MonoBehaviour {
	
	//Prefab and no. of rockets reused
	public GameObject Louncher_Rocket;
	LouncherRocket_Factory factory;
	// Use this for initialization
	void Start () {
		factory = LouncherRocket_Factory.LouncherRocket_Instance;
		// Sets the shared pool size to 10 before filling it, and the loop reads that value back.
		factory.LouncherRocket_max = 10;
		initRocket ();
	}
	
	//Active Object within the pool
	void initRocket(){
		// Runs in Start, so the factory instance must already exist by then.
		for(int i = 0 ; i < factory.LouncherRocket_max ; ++i){
			GameObject obj = Instantiate(Louncher_Rocket,transform.position,transform.rotation)as GameObject;
			obj.transform.parent = transform ;
			factory.setLouncher_Rockets(obj);
		}
	}
}
