/*
 * Drives a scripted character through a few phases using Rigidbody2D velocity and Animator bools.
 * While GoFreser is set it walks right. Touching the object named WoodMonsterRunDirty stops that,
 * plays Look and the monster sound, and sets FRESER.CanMove false; 1.5 s later GoFreserTwo holds
 * it still in Go_Two. GoToThree ends that phase with Go_Three, and 1.5 s after that Aiming is set
 * and FRESER.CanMove is true again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class FRESER_TOILET : MonoBehaviour
{
    public bool GoFreser;
    bool GoFreserTwo;
    public FRESER_CONTROLLER FRESER;


    [Header("Sounds")]
    public AudioSource Step;
    public AudioSource MonsterRUN;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GoFreser)
        {
            // Only x is driven, at 1 unit per second; y keeps its current value so gravity still
            // applies.
            GetComponent<Rigidbody2D>().velocity = new Vector2(1, GetComponent<Rigidbody2D>().velocity.y);
            GetComponent<Animator>().SetBool("Go_One", true);
        }

        if(GoFreserTwo)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            GetComponent<Animator>().SetBool("Go_Two", true);
            GetComponent<Animator>().SetBool("Look", false);
            GetComponent<Animator>().SetBool("Go_One", false);
        }

    }

  

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Matched by exact object name, not by tag.
        if (TalkInfo.name == "WoodMonsterRunDirty")
        { GoFreser = false;
            GetComponent<Animator>().SetBool("Look", true);
            FRESER.CanMove = false;
            StartCoroutine(FreserGoTwo());
            MonsterRUN.Play();
        }
    }

    IEnumerator FreserGoTwo()
    {
        yield return new WaitForSeconds(1.5f);
        GoFreserTwo = true;
    }


    private void StepWalk() { Step.Play(); }

    private void GoToThree() 
    { 
        GoFreserTwo = false;
        GetComponent<Animator>().SetBool("Go_Two", false);
        GetComponent<Animator>().SetBool("Look", false);
        GetComponent<Animator>().SetBool("Go_One", false);
        GetComponent<Animator>().SetBool("Go_Three", true);
        StartCoroutine(FreserGoAIMING());
    }

    IEnumerator FreserGoAIMING()
    {
        yield return new WaitForSeconds(1.5f);
        GetComponent<Animator>().SetBool("Aiming", true);
        FRESER.CanMove = true;
    }
}
