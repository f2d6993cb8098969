/*
 * Pools Max_Coins coins made at Start. While ActivateCoins is set and the game runs, it releases
 * one coin every coinsTimer seconds. Once the pool is empty, releases stop until the object is
 * re-enabled. CoinMovement returns coins through Set_Coins, which refuses any beyond Max_Coins.
 */
using UnityEngine;

using System.Collections.Generic;

public class CoinsController : MonoBehaviour {
	
	public int Max_Coins;
	public float coinsTimer;
	public GameObject Coins;
	private float timer;
	private int child;
	public bool ActivateCoins;
	
	public List<GameObject> _list = new List<GameObject>();
	
	void Start () {
		for(int i=0; i<Max_Coins; i++){
			GameObject t = Instantiate(Coins, transform.position, transform.rotation) as GameObject;
			t.transform.parent = transform;
			t.GetComponent<CoinMovement>()._Parent = gameObject;
			Set_Coins(t);
		}
	}

	void OnEnable () {
		// Re-enabling restarts releases, but timer keeps its old value.
		ActivateCoins = true;
	}
	
	void Update () {
		if(!Communication.pause && ActivateCoins){
			timer += Time.deltaTime;
			if(timer > coinsTimer){
				Get_Coins();
				timer = 0f;
			}
			
			// Count cannot be negative, so this is true only when the pool is empty. Because the
			// check comes after the release, the last coin out stops the spawning.
			if(_list.Count == 0 || _list.Count < 0){
				ActivateCoins = false;
			}
			
		}
	}
	public void Set_Coins(GameObject Set_obj){
		
		
		if(_list.Count < Max_Coins){
			Set_obj.SetActive(false);
			_list.Add(Set_obj);
		}
		
	}	
/////////////////////////// GET_COINS
	public GameObject Get_Coins(){
		
		if(_list.Count > 0)
		{
			GameObject obj = _list[0];
			obj.SetActive(true);
			obj.transform.parent = null;
			_list.RemoveAt(0);
			return obj;
		}
		return null;
	}

	public void Reset_Coin_list()
	{
		_list.Clear ();
	}
}
