using UnityEngine;
using UnityEngine.UI;

public class UI_Store_Coin : MonoBehaviour {
	
	private Text UI;
	private int coins;
	
	
	// Use this for initialization
	void Start () {
		UI = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		coins = GameInformation.InfoControl.CoinCount;
	}
	
	void OnGUI()
	{
		// "n0" groups thousands with no decimals under the current culture, e.g. 12345 as
		// "12,345".
		UI.text = coins.ToString("n0");
	}
}
