/*
 * Fires pooled missiles one at a time, one every Obj_timer seconds while not paused. OnEnable
 * hides every missile and points its _Parent at this controller, which missiles use as their
 * launch pose and return point. Each launch activates the current missile and detaches it, so it
 * moves in world space regardless of the controller.
 */
using UnityEngine;

public class Boss_Aircraft_MissileController : MonoBehaviour {
    
    public float Obj_timer;
    public GameObject[] Missiles;

    private float timer ;
    private int total_childs;
    private int _counter ;
    private bool _count ;



    void OnEnable() {
        _counter = 0;
        _count = false;

        for (int i = 0; i < Missiles.Length; i++) {

            Missiles[i].SetActive(false);
            Missiles[i].GetComponent<Boss_Aircraft_missile_Movement>()._Parent = this.gameObject;
        }
    }

    void Update() {

        if (!Communication.pause) {

            // The index wraps as soon as it passes 9, so indices 0 to 9 are used and Missiles needs
            // at least 10 entries.
            if (_count) {
                _counter++;
                _count = false;
            }

            if (_counter > 9) {
                _counter = 0;
            }
            timer += Time.deltaTime;
            if (timer > Obj_timer) {
                // The index moves on at the start of the next unpaused frame, not here, so
                // _counter still names the missile just launched.
                _count = true;
                Missiles[_counter].SetActive(true);
                Missiles[_counter].transform.parent = null;
                timer = 0;
            }
        }
    }
}
