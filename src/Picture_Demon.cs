/*
 * Reacts to trigger contacts. A "Respawn"-tagged collider plays the Picture animation and, after
 * 0.3 s, sets WakeUp on PlayerDUDE's animator and marks the text component's PlayerIsHere. A
 * "Finish"-tagged collider plays the same animation and, after 0.1 s, sets SitDown on the second
 * player object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Picture_Demon : MonoBehaviour
{
    public WHAT_THE_FUNK_TEXT tEXT;
    public GameObject PlayerDUDE;
    public GameObject PlayerDUDE_Waked;


    // Start is called before the first frame update
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }




    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Respawn"))
        {
            GetComponent<Animator>().SetBool("Picture", true);
            StartCoroutine(CanMoveSlow());
        }
        if (TalkInfo.CompareTag("Finish"))
        {
            GetComponent<Animator>().SetBool("Picture", true);
            StartCoroutine(CanMoveSlow2());
        }
    }

    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        PlayerDUDE.GetComponent<Animator>().SetBool("WakeUp", true);
        tEXT.PlayerIsHere = true;
    }

    private IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(0.1f);
        PlayerDUDE_Waked.GetComponent<Animator>().SetBool("SitDown", true);
    }







}
