/*
 * Hides every enemy at start. Then, after each wait of time seconds, it activates a random one,
 * forever; an enemy already active can be picked again.
 */
using UnityEngine;
using System.Collections;

public class EnemiesController : MonoBehaviour {
	
	public GameObject[] Enemies;
	public float time ;

	void Start()
	
	{
		for(int i = 0; i < Enemies.Length; i++){
			Enemies[i].SetActive(false);
		}
		StartCoroutine(Spawn());
	}
	
	IEnumerator Spawn()
	{
		
		yield return new WaitForSeconds(time);
		
		while(true)
		{
			GameObject Enemy = Enemies[Random.Range(0, Enemies.Length)];
			Enemy.SetActive(true);
			yield return new WaitForSeconds(time);	
		}
	}
}
