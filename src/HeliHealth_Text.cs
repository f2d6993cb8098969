using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the helicopter's current health as a whole number.
/// </summary>
public class HeliHealth_Text : MonoBehaviour
{

    Text UI;
    float TotalScore;
    
    // Use this for initialization
    void Start()
    {
        UI = GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {
        // Looked up by name every frame, so a scene needs an object named "Helicopter" carrying
        // HeliHeath_Controller, or this throws.
        TotalScore = GameObject.Find("Helicopter").GetComponent<HeliHeath_Controller>().TotalHealth;
    }

    void OnGUI()
    {
        // Rounded down, so 4.9 health shows as 4.
        int intScore = Mathf.FloorToInt(TotalScore);
        string BoardScore = string.Format("{0000}", intScore);
        UI.text = " Helicopter Health : " + BoardScore;
    }
}
