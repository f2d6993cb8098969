using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the main missile count as a whole number.
/// </summary>
public class UI_Bomb_Count : MonoBehaviour {


	Text UI;
	
	private float count;


	UI_Test _script;

	// Use this for initialization
	void Start () {

		UI = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {
	
		count = GameInformation.InfoControl.Missile_Count;
	}
	
	void OnGUI()
	{
		int roundCount = Mathf.FloorToInt(count);
		// "{0000}" only inserts argument 0; it adds no zero padding.
		string text = string.Format("{0000}", roundCount); 
		
		UI.text = text;
	}
}
