/*
 * Turns the Helicopter to face forward or rotated 180° about Y, based on a flag that the two
 * rotation methods set. Game_Loading_effect loads a level through NewMap_Controller only while the
 * static LoadLevel_Btn_Pressed flag is set.
 */
using UnityEngine;

public class Game_Loading : MonoBehaviour {
    public GameObject Helicopter;
    public GameObject Map;
    private bool Reverse_transform;
    public static bool LoadLevel_Btn_Pressed = false;
    void OnEnable()
    {
        // Every activation starts facing forward.
        Reverse_transform = false;
    }

    void Update()
    {
        // The rotation is rewritten on every frame, so any other change to Helicopter's rotation
        // is lost.
        if (Reverse_transform == true)
        {
            Helicopter.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else
        {
            Helicopter.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
       
    }
    public void Straight_rotation()
    {
        Reverse_transform = false;
       
    }

    public void Reverse_Rotation()
    {
        Reverse_transform = true;
        
    }
    public void Game_Loading_effect()
    {
        if (LoadLevel_Btn_Pressed)
        {
            // The flag is cleared before loading, so repeated calls load only once each time the
            // flag is set.
            LoadLevel_Btn_Pressed = false;
            Map.GetComponent<NewMap_Controller>().Load_Level();
        }
    }
}
