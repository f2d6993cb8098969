/*
 * On any trigger contact, spawns HeliExplosion here and destroys this object 0.1 s later.
 */
using UnityEngine;

public class HeliDestroy : MonoBehaviour
{
    public GameObject HeliExplosion;

	void OnTriggerEnter2D(Collider2D other)
	{
		Instantiate(HeliExplosion, transform.position, transform.rotation);
		Destroy(gameObject, .1f);
	}
}
