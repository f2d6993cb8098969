/*
 * Runs a step-by-step tutorial of panels Tutor_1 to Tutor_6, plus a separate Pause and Store_1 to
 * Store_4 chain. Button handlers hide the current panel and raise the next step flag, either at
 * once or from a coroutine after a delay. Update then reacts to whichever flags are set: it shows
 * exactly that step's panel, hides the rest, holds Communication.pause true and picks left- or
 * right-handed children from Communication's control flags. Each flag except t_6 is cleared after
 * one frame, so its block runs once. The last store step records completion in
 * GameInformation.InfoControl and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutors : MonoBehaviour
{
    public GameObject Tutor_1, Tutor_2, Tutor_3,Tutor_3_1, Tutor_4, Tutor_5, Tutor_6,Pause,Store_1,Store_2,Store_3,Store_4;
    public bool t_1;
    /// <summary>
    /// t_2 and t_6 are static, so one value is shared by every Tutors instance and can be set
    /// without a reference to one.
    /// </summary>
    public static bool t_2;
    public bool t_3, t_3_1, t_4, t_5;
    public static bool t_6;
    public GameObject Complete_Tutor;
    public GameObject SkipBtn;
    /// <summary>
    /// Cached in OnEnable and read by Update's step blocks, so these four panels must carry an
    /// Animator.
    /// </summary>
    Animator anim3,anim3_1,anim4,anim5;
    private void OnEnable()
    {
        // Restarts the tutorial on every enable: only t_1 is raised, so the next Update shows
        // Tutor_1 and hides the rest.
        t_1 = true;
        t_2 = false;
        t_3 = false;
        t_3_1 = false;
        t_4 = false;
        t_5 = false;
        t_6 = false;
        Complete_Tutor.SetActive(false);
        anim3 = Tutor_3.GetComponent<Animator>();
        anim3_1 = Tutor_3_1.GetComponent<Animator>();
        anim4 = Tutor_4.GetComponent<Animator>();
        anim5 = Tutor_5.GetComponent<Animator>();
    }
    public void Tutor_Button() {
        // Every step block in Update sets pause back to true, so this lasts only until the next
        // step flag is raised.
        Communication.pause = false;
    }
    public void Tutor_1_btn()
    {
        Tutor_1.SetActive(false);
    }
    public void Tutor_2_btn()
    {
        Tutor_2.SetActive(false);
        // Tutor_3 appears two seconds later, and Update shows nothing new in the meantime.
        StartCoroutine(_wait3());
    }
    IEnumerator _wait3() {
        yield return new WaitForSeconds(2);
        t_3 = true;
    }
    public void Tutor_3_btn()
    {
        Tutor_3.SetActive(false);
        // Takes effect on the next Update with no delay, unlike the coroutine-driven steps.
        t_3_1 = true;
    }
    public void Tutor_3_1_btn()
    {
        Tutor_3_1.SetActive(false);
        StartCoroutine(_wait4());
    }
    IEnumerator _wait4()
    {
        yield return new WaitForSeconds(2);
        t_4 = true;
    }
    public void Tutor_4_btn()
    {
        Tutor_4.SetActive(false);
        t_5 = true;
    }
    public void Tutor_5_btn()
    {
        Tutor_5.SetActive(false);
        StartCoroutine(_wait6());
    }
    IEnumerator _wait6()
    {
        // With Communication.t_6_1 set, this consumes that flag and raises step 6. Otherwise the
        // tutorial ends here by pausing, hiding the skip button and showing Complete_Tutor.
        yield return new WaitForSeconds(4);
        if (Communication.t_6_1)
        {
            t_6 = true;
            Communication.t_6_1 = false;
        }
        else
        {
            Communication.pause = true;
            SkipBtn.SetActive(false);
            Complete_Tutor.SetActive(true);
        }
    }
    private void Update()
    {
        // Blocks run in this order within one frame, and each clears the other step flags, so if
        // several are set the first one checked wins. For example, with t_1 and t_4 both true,
        // only Tutor_1 shows.
        if (t_1)
        {
            t_2 = false;
            t_3 = false;
            t_3_1 = false;
            t_4 = false;
            t_5 = false;
            t_6 = false;
            Communication.pause = true;
            Tutor_1.SetActive(true);
            Tutor_2.SetActive(false);
            Tutor_3.SetActive(false);
            Tutor_3_1.SetActive(false);
            Tutor_4.SetActive(false);
            Tutor_5.SetActive(false);
            Tutor_6.SetActive(false);
            t_1 = false;
        }
        if (t_2) {
            t_1 = false;
            t_3 = false;
            t_3_1 = false;
            t_4 = false;
            t_5 = false;
            t_6 = false;
            Communication.pause = true;
            Tutor_1.SetActive(false);
            Tutor_2.SetActive(true);
            Tutor_3.SetActive(false);
            Tutor_3_1.SetActive(false);
            Tutor_4.SetActive(false);
            Tutor_5.SetActive(false);
            Tutor_6.SetActive(false);
            // Tutor_2 uses child 2 for left-hand controls and child 1 for right. If neither
            // control flag is set, both children keep their last state. The GetChild calls need at
            // least three children.
            if (Communication.LeftControlls)
            {
                Tutor_2.transform.GetChild(2).gameObject.SetActive(true);
                Tutor_2.transform.GetChild(1).gameObject.SetActive(false);
            }
            else if (Communication.RightControlls) {
                Tutor_2.transform.GetChild(2).gameObject.SetActive(false);
                Tutor_2.transform.GetChild(1).gameObject.SetActive(true);
            }
            t_2 = false;
        }
        if (t_3)
        {
            t_1 = false;
            t_2 = false;
            t_3_1 = false;
            t_4 = false;
            t_5 = false;
            t_6 = false;
            Communication.pause = true;
            Tutor_1.SetActive(false);
            Tutor_2.SetActive(false);
            Tutor_3.SetActive(true);
            Tutor_3_1.SetActive(false);
            Tutor_4.SetActive(false);
            Tutor_5.SetActive(false);
            Tutor_6.SetActive(false);
            // For Tutor_3, and likewise Tutor_4, left controls set the animator's left bool and
            // show child 1, while right controls do the opposite.
            if (Communication.LeftControlls)
            {
                anim3.SetBool("left", true);
                anim3.SetBool("right", false);
                Tutor_3.transform.GetChild(1).gameObject.SetActive(true);
                Tutor_3.transform.GetChild(2).gameObject.SetActive(false);
            }
            else if (Communication.RightControlls)
            {
                anim3.SetBool("left", false);
                anim3.SetBool("right", true);
                Tutor_3.transform.GetChild(1).gameObject.SetActive(false);
                Tutor_3.transform.GetChild(2).gameObject.SetActive(true);
            }
            // Clearing the flag makes the block a one-shot: later frames leave the panels as set
            // until a handler raises another flag.
            t_3 = false;
        }
        if (t_3_1)
        {
            t_1 = false;
            t_2 = false;
            t_3 = false;
            t_4 = false;
            t_5 = false;
            t_6 = false;
            Communication.pause = true;
            Tutor_1.SetActive(false);
            Tutor_2.SetActive(false);
            Tutor_3.SetActive(false);
            Tutor_3_1.SetActive(true);
            Tutor_4.SetActive(false);
            Tutor_5.SetActive(false);
            Tutor_6.SetActive(false);
            // Here, as in Tutor_5, left controls set the animator's right bool while still showing
            // child 1, and right controls set left with child 2.
            if (Communication.LeftControlls)
            {
                anim3_1.SetBool("left", false);
                anim3_1.SetBool("right", true);
                Tutor_3_1.transform.GetChild(1).gameObject.SetActive(true);
                Tutor_3_1.transform.GetChild(2).gameObject.SetActive(false);
            }
            else if (Communication.RightControlls)
            {
                anim3_1.SetBool("left", true);
                anim3_1.SetBool("right", false);
                Tutor_3_1.transform.GetChild(1).gameObject.SetActive(false);
                Tutor_3_1.transform.GetChild(2).gameObject.SetActive(true);
            }
            t_3_1 = false;
        }
        if (t_4)
        {
            t_1 = false;
            t_2 = false;
            t_3 = false;
            t_3_1 = false;
            t_5 = false;
            t_6 = false;
            Communication.pause = true;
            Tutor_1.SetActive(false);
            Tutor_2.SetActive(false);
            Tutor_3.SetActive(false);
            Tutor_3_1.SetActive(false);
            Tutor_4.SetActive(true);
            Tutor_5.SetActive(false);
            Tutor_6.SetActive(false);
            if (Communication.LeftControlls)
            {
                anim4.SetBool("left", true);
                anim4.SetBool("right", false);
                Tutor_4.transform.GetChild(1).gameObject.SetActive(true);
                Tutor_4.transform.GetChild(2).gameObject.SetActive(false);
            }
            else if (Communication.RightControlls)
            {
                anim4.SetBool("left", false);
                anim4.SetBool("right", true);
                Tutor_4.transform.GetChild(1).gameObject.SetActive(false);
                Tutor_4.transform.GetChild(2).gameObject.SetActive(true);
            }
            t_4 = false;
        }
        if (t_5)
        {
            t_1 = false;
            t_2 = false;
            t_3 = false;
            t_3_1 = false;
            t_4 = false;
            t_6 = false;
            Communication.pause = true;
            Tutor_1.SetActive(false);
            Tutor_2.SetActive(false);
            Tutor_3.SetActive(false);
            Tutor_3_1.SetActive(false);
            Tutor_4.SetActive(false);
            Tutor_5.SetActive(true);
            Tutor_6.SetActive(false);
            if (Communication.LeftControlls)
            {
                anim5.SetBool("left", false);
                anim5.SetBool("right", true);
                Tutor_5.transform.GetChild(1).gameObject.SetActive(true);
                Tutor_5.transform.GetChild(2).gameObject.SetActive(false);
            }
            else if (Communication.RightControlls)
            {
                anim5.SetBool("left", true);
                anim5.SetBool("right", false);
                Tutor_5.transform.GetChild(1).gameObject.SetActive(false);
                Tutor_5.transform.GetChild(2).gameObject.SetActive(true);
            }
            t_5 = false;
        }
        // Unlike the other steps, t_6 is not cleared here, so Tutor_6 is re-shown and pause re-set
        // every frame until another step or _Store_4 clears t_6. While t_6 is false, the else
        // branch hides Tutor_6 each frame.
        if (t_6)
        {
            t_1 = false;
            t_2 = false;
            t_3 = false;
            t_3_1 = false;
            t_4 = false;
            t_5 = false;
            Communication.pause = true;
            Tutor_1.SetActive(false);
            Tutor_2.SetActive(false);
            Tutor_3.SetActive(false);
            Tutor_3_1.SetActive(false);
            Tutor_4.SetActive(false);
            Tutor_5.SetActive(false);
            Tutor_6.SetActive(true);
        }
        else {
            Tutor_6.SetActive(false);
        }
    }
    /// <summary>
    /// The Pause and Store panels form a linear chain: each handler sets all five panels and shows
    /// the next one, from Pause to Store_1 up to Store_4, and _Store_4 hides them all.
    /// </summary>
    public void _Pause() {
        Pause.SetActive(false);
        Store_1.SetActive(true);
        Store_2.SetActive(false);
        Store_3.SetActive(false);
        Store_4.SetActive(false);
    }
    public void _Store_1() {
        Pause.SetActive(false);
        Store_1.SetActive(false);
        Store_2.SetActive(true);
        Store_3.SetActive(false);
        Store_4.SetActive(false);
    }
    public void _Store_2()
    {
        Pause.SetActive(false);
        Store_1.SetActive(false);
        Store_2.SetActive(false);
        Store_3.SetActive(true);
        Store_4.SetActive(false);
    }
    public void _Store_3()
    {
        Pause.SetActive(false);
        Store_1.SetActive(false);
        Store_2.SetActive(false);
        Store_3.SetActive(false);
        Store_4.SetActive(true);
    }
    public void _Store_4()
    {
        Pause.SetActive(false);
        Store_1.SetActive(false);
        Store_2.SetActive(false);
        Store_3.SetActive(false);
        Store_4.SetActive(false);
        // Completion is recorded only when Communication.t_6_1 is clear; _wait6 clears it when
        // raising step 6.
        if (!Communication.t_6_1)
        {
            t_6 = false;
            GameInformation.InfoControl.TutorShown = true;
            // Tutorfirst guards the skip button: the button is shown and the flag set only when
            // this branch runs with Tutorfirst false. Save is called after the flags change.
            if (!GameInformation.InfoControl.Tutorfirst)
            {
                GameInformation.InfoControl.Tutorfirst=true;
                SkipBtn.SetActive(true);
            }
            GameInformation.InfoControl.Save();
        }
    }
}
