using UnityEngine;
using UnityEngine.UI;

public class UI_dropbomb_Count : MonoBehaviour {
	
	private Text UI;
	
	private float FPS;

	// Use this for initialization
	void Start () {
		UI = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		FPS = GameInformation.InfoControl.Missile3_Count;
	}
	
	void OnGUI()
	{
		int intFPS = Mathf.FloorToInt(FPS);
		// The index 0000 parses as 0, so the count prints unpadded, e.g. 7 as "7".
		string strFPS = string.Format("{0000}", intFPS);
		UI.text = strFPS;
	}
}
