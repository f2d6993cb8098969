using UnityEngine;

public class LouncherRocket_Controller : MonoBehaviour {
	public float ObjectTime;
	float time;
	
	
	LouncherRocket_Factory factory;
	
	// Use this for initialization
	void Start () {
		factory = LouncherRocket_Factory.LouncherRocket_Instance;
	}
	
	// Update is called once per frame
	void Update () {
		
		time += Time.deltaTime;
		
		// Launches one pooled rocket every ObjectTime seconds. It keeps counting even while
		// Communication.pause is set.
		if(time > (ObjectTime))
		{
			factory.getLouncher_Rockets();
			time = 0;
		}
		
		
	}
}
