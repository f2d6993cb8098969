using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the kill count from InfoControl.
/// </summary>
public class UI_EnemiesKilled : MonoBehaviour {

	Text UI;
	
	int enmies_killed;

	// Use this for initialization
	void Start () {

		UI = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {
	
		enmies_killed = GameInformation.InfoControl.EnemiesKilled;

	}
	
	void OnGUI()
	{
		int roundKilled = Mathf.FloorToInt(enmies_killed);
		// "{0,000}" means index 0 with alignment 0, not a thousands separator, so 1500 shows as
		// "1500".
		string text = string.Format("{0,000}", roundKilled); 
		
		UI.text = text;
	}
}
