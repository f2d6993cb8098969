/*
 * Spawns bonus crates. While the game runs and no boss is flagged, it counts time whenever the
 * static Activate_timer is set. Past crate_timer, it activates one random crate and stops the
 * timer; pickups and crates leaving view set Activate_timer again.
 */
using UnityEngine;

public class Crate_Controller : MonoBehaviour {
	public AudioClip _clip;
	public GameObject[] Crates;
	public float crate_timer;
	private float timer;
	private int total_childs;
	private AudioSource _src;
	public static bool Activate_timer;
	
	void OnEnable () {
		Activate_timer = true;
		_src = GetComponent<AudioSource>();
		_src.playOnAwake = false;
		for(int i=0; i<Crates.Length; i++){
			Crates[i].SetActive(false);
		}
	}
	void Update () {
		if(!Communication.pause && !M5_Enemy_Controller.boss){
			// timer is zeroed while the flag is off, so each wait starts from zero.
			if(Activate_timer){timer += Time.deltaTime;}else{timer = 0;}
			if(timer > crate_timer)
			{
				// The integer range excludes Crates.Length, so every index drawn is valid.
				Crates[Random.Range(0, Crates.Length)].SetActive(true);
				Activate_timer = false;
			}

		}
	}
	
	public void CrateSound()
	{
		
		if(MenuButtonFuntion.Sound_Effects && !Communication.pause){
         	_src.PlayOneShot(_clip, 1.0F);
      	}
	}
}
