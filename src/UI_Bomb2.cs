using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the Missile2 count as a whole number.
/// </summary>
public class UI_Bomb2 : MonoBehaviour {


	Text UI;
	
	private float count;

	// Use this for initialization
	void Start () {

		UI = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {
	
		count = GameInformation.InfoControl.Missile2_Count;

		
	}
	
	void OnGUI()
	{
		int roundCount = Mathf.FloorToInt(count);
		// "{0000}" is index 0 with no padding, so 3 shows as "3".
		string text = string.Format("{0000}", roundCount); 
		
		UI.text = text;
	}
}
