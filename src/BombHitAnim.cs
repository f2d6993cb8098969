/*
 * Hit effect whose BombReset returns its parent bomb through that parent's
 * Bomb_movement_byTap_enemy.ResetHeliBombs; the parent component is looked up again on each
 * enable.
 */
using UnityEngine;

public class BombHitAnim : MonoBehaviour
{
    private Bomb_movement_byTap_enemy _reset;

    void OnEnable()
    {
        _reset = transform.parent.transform.gameObject.GetComponent<Bomb_movement_byTap_enemy>();
    }
    public void BombReset()
    {
        _reset.ResetHeliBombs();
    }
}
