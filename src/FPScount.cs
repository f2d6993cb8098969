/*
 * Caps the frame rate at 60 and shows each frame's rate, the inverse of its time step, rounded
 * down in the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPScount : MonoBehaviour
{
    Text UI; float FPS;
    void Awake()
    {
        Application.targetFrameRate = 60;
    }
    void Start()
    {
        UI = GetComponent<Text>();
    }
    void Update()
    {
        FPS = 1 / Time.deltaTime; //calculating FPS
    }
    void OnGUI()
    {
        int fps = Mathf.FloorToInt(FPS);
        UI.text = " FPS : " + string.Format("{0000}", fps);

    }



}
