using UnityEngine;
using UnityEngine.UI;

public class UI_Score : MonoBehaviour {

	private Text UI;
	private int scr;

	// Use this for initialization
	void Start () {
		UI = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		scr = GameInformation.InfoControl.Score;
	}

	void OnGUI()
	{
		int intScore = Mathf.FloorToInt(scr);
		// The alignment 000 parses as zero, so the score prints unpadded, e.g. 42 as "42".
		string strScore = string.Format("{0,000}", intScore);
		UI.text = strScore;
	}
}
