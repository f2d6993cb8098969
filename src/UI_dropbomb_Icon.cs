/*
 * Fades in a drop-bomb icon while the static heli_dropbomb is set. Alpha rises 0.4 per second, so
 * it reaches 1 after about 2.5 seconds. After 4 seconds the icon hides and the flag, timer and
 * alpha reset.
 */
using UnityEngine;

public class UI_dropbomb_Icon : MonoBehaviour {

	private UnityEngine.UI.Image UI_img;
	public static bool heli_dropbomb;

	private float timer;
	private float _aplpha;

	// Use this for initialization
	void Start () {
		UI_img = GetComponent<UnityEngine.UI.Image>();
		UI_img.enabled = false;
		heli_dropbomb = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(UI_img.enabled)
		{
			UI_img.color = new Color(1,1,1,1);
		}
		if(heli_dropbomb)
		{
			_aplpha += 0.4f * Time.deltaTime;
			
			UI_img.color = new Color(1,1,1,_aplpha);
			UI_img.enabled = true;
			timer += Time.deltaTime;
			if(timer > 4)
			{
				UI_img.enabled = false;
				heli_dropbomb = false;
				timer = 0;
				_aplpha = 0;
			}
		}
	}
}
