using UnityEngine;
using UnityEngine.UI;

public class UI_dropbomb_Count : MonoBehaviour {
	
	private Text UI;
	
	private float count;

	// Use this for initialization
	void Start () {
		UI = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		count = GameInformation.InfoControl.Missile3_Count;
	}
	
	void OnGUI()
	{
		int intCount = Mathf.FloorToInt(count);
		// The index 0000 parses as 0, so the count prints unpadded, e.g. 7 as "7".
		string strCount = string.Format("{0000}", intCount);
		UI.text = strCount;
	}
}
