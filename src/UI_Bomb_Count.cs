using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the main missile count as a whole number.
/// </summary>
public class UI_Bomb_Count : MonoBehaviour {


	Text UI;
	
	private float FPS;


	UI_Test _script;

	// Use this for initialization
	void Start () {

		UI = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {
	
		FPS = GameInformation.InfoControl.Missile_Count;
	}
	
	void OnGUI()
	{
		int roundFPS = Mathf.FloorToInt(FPS);
		// "{0000}" only inserts argument 0; it adds no zero padding.
		string text = string.Format("{0000}", roundFPS); 
		
		UI.text = text;
	}
}
