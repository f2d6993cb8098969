/*
 * Hit effect that lives as a child of a Bomb3Movement bomb. Enabling it hides the parent's sprite,
 * and its animator freezes while the game is paused. Bomb3Reset shows the sprite again,
 * deactivates the effect and returns the bomb to its pool.
 */
using UnityEngine;

public class Bomb3_Hit_Explossion : MonoBehaviour
{
    SpriteRenderer b_sp;
    private Bomb3Movement _reset;
    Animator anim;
    void OnEnable()
    {
        anim = GetComponent<Animator>();
        // This needs a parent with a SpriteRenderer, and the parent must also hold the
        // Bomb3Movement used by Bomb3Reset.
        b_sp = transform.parent.transform.gameObject.GetComponent<SpriteRenderer>();
        b_sp.enabled = false;
        _reset = transform.parent.transform.gameObject.GetComponent<Bomb3Movement>();
    }

	void Update()
	{
		if (!Communication.pause)
		{
			anim.speed = 1f;
		}
		else {
			anim.speed = 0f;
		}
	}

    public void Bomb3Reset()
    {
        // The sprite is shown again before the bomb goes back to the pool, so the next drop is
        // visible.
        b_sp.enabled = true;
        gameObject.SetActive(false);
        _reset.ResetHeliBomb3();
    }
}
