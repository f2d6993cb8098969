/*
 * Plays _clip once whenever a coin sets the static _Sound flag, then clears the flag; while the
 * game is paused or effects are off, the flag stays set until playback can happen.
 */
using UnityEngine;

public class CoinSound : MonoBehaviour {

	public static bool _Sound;
	
	private AudioSource _src;
	public AudioClip _clip;

	
	void OnEnable () {
		_src = GetComponent<AudioSource>();
	}


	void Update () {
		if(!Communication.pause && MenuButtonFuntion.Sound_Effects && _Sound){
         	_src.PlayOneShot(_clip, 1.0F);
			_Sound = false;
      	}
	}
}
