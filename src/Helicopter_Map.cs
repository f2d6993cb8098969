using UnityEngine;

/// <summary>
/// The mission highlighted on the mission map: NewMap_Controller sets exactly one of M1..M8.
/// </summary>
public class Helicopter_Map : MonoBehaviour {

		public static bool M1, M2, M3, M4, M5, M6, M7, M8;
}
