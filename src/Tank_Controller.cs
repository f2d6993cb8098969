using UnityEngine;

public class Tank_Controller : MonoBehaviour {
	
	    public float ObjectTime;
	    private float time;
	    private Tank_Factory factory;

	// Use this for initialization
		void Start () {
				factory = Tank_Factory.Tank_Instance;
		}
	
	// Update is called once per frame
		void Update () {
				
				time += Time.deltaTime;
				// Takes one object every ObjectTime seconds. An empty pool does nothing. Resetting
				// to 0 discards any overshoot.
				if(time > ObjectTime){
					factory.getTank_Bullets();
					time = 0;
				}
		}
}
