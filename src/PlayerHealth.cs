/*
 * Shows the helicopter's health as text. Start finds the object tagged "Helicopter", Update copies
 * its TotalHealth each frame, and OnGUI floors the value and writes " Health : " plus the number,
 * so 87.9 shows as 87.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {

	Text UI;
	
	private float Heli_Health;
	private HeliHeath_Controller sc;
	GameObject heli;

	// Use this for initialization
	void Start () {

		sc = GameObject.FindGameObjectWithTag("Helicopter").GetComponent<HeliHeath_Controller>();
		UI = GetComponent<Text>();


	}
	
	// Update is called once per frame
	void Update () {
	
		Heli_Health = sc.TotalHealth;


		
	}
	
	void OnGUI()
	{
		int roundHealth = Mathf.FloorToInt(Heli_Health);
		string text = string.Format("{0000}", roundHealth); 
		
		UI.text = " Health : " + text;
	}
}
