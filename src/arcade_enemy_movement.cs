/*
 * Moves an enemy at the background scroll speed. Each time it is enabled it snaps to _Parent's
 * position and turns child parts back on according to its tag. When it falls 12 units behind the
 * main camera's x, it goes back under _Parent and deactivates itself, ready to be enabled again.
 */
using UnityEngine;

public class arcade_enemy_movement : MonoBehaviour {
    public GameObject _Parent;
    private Animator anim;
    private float speed;
    private void OnEnable()
    {
        // Speed is the negated background speed. For example, a BFC_Speed of 5 gives -5, so
        // Translate moves the enemy 5 units a second along its local -x.
        speed = -Background_Front_Controller.BFC_Speed;
        transform.position = _Parent.transform.position ;

        // The tag decides how many leading children are reactivated: 1 for SoldierArmy2,
        // SoldierBlue, Tank, AirGun and Louncher; 3 for SoldierArmy and SoldierBlue2; 4 for
        // SoldierArmy3 and SoldierBlue3. The object needs at least that many children.
        if (gameObject.tag == "SoldierArmy")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
        }
        if (gameObject.tag == "SoldierArmy2")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        if(gameObject.tag == "SoldierArmy3")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(true);
        }
        if (gameObject.tag == "SoldierBlue")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        if (gameObject.tag == "SoldierBlue2")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
        }
        if (gameObject.tag == "SoldierBlue3")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(true);
        }
        if (gameObject.tag == "Tank")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        if (gameObject.tag == "AirGun")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        if (gameObject.tag == "Louncher")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
	void Update () {
        // Speed is recomputed on every frame, so a change to BFC_Speed takes effect at once. While
        // paused it is zero.
        if (Communication.pause)
        {
            speed = 0f;
        }
        else
        {
            speed = -Background_Front_Controller.BFC_Speed;
        }
        if (transform.position.x <Camera.main.transform.position.x -12f )
        {
            // It is put back under _Parent before deactivating. On the next OnEnable it snaps to
            // _Parent's position again.
            transform.parent = _Parent.transform;
            gameObject.SetActive(false);
        }
        if (!Communication.pause)
        {
            // Translate uses local space by default, so a rotated enemy moves along its own axis,
            // not the world x axis.
            transform.Translate(Vector2.right * Time.deltaTime * speed);
        }
	}
}
