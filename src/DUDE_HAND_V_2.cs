/*
 * Mirrors state onto the hand's animator: it latches dudemove once the body starts moving and
 * toggles its own TakeGun on each Fire3 press.
 */
using UnityEngine;

public class DUDE_HAND_V_2 : MonoBehaviour
{
    public DUDE_V_2 DUDECLASS;
    public bool TakeGun = false;
    public Animator Animator;

    void Start()
    {
        TakeGun = false; // поставить пистолет просто как рудимент
    }

    void Update()
    {
        if (DUDECLASS.dudemove)
        {
            Animator.SetBool("dudemove", true);
        }

        if (Input.GetButtonDown("Fire3"))
        {
            TakeGun = !TakeGun;
            Animator.SetBool("TakeGun", TakeGun);
        }
    }
}
