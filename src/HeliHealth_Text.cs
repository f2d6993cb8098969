/*
 * Shows helicopter health as text: Update copies TotalHealth from the object named Helicopter each
 * frame, and OnGUI floors it, e.g. 37.8 to 37, into the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeliHealth_Text : MonoBehaviour
{

    Text UI;
    float TotalHealth;
    
    // Use this for initialization
    void Start()
    {
        UI = GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {
        TotalHealth = GameObject.Find("Helicopter").GetComponent<HeliHeath_Controller>().TotalHealth;
    }

    void OnGUI()
    {
        int intHealth = Mathf.FloorToInt(TotalHealth);
        string BoardHealth = string.Format("{0000}", intHealth);
        UI.text = " Helicopter Health : " + BoardHealth;
    }
}
