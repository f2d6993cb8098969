using UnityEngine;

/// <summary>
/// Initializes Unity Ads at startup so Advertisement.IsReady can report ready later.
/// </summary>
public class UnityAdsExample : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		UnityAdsHelper.Initialize ();
	}
}
