using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TakeAndDesapear : MonoBehaviour
{
    public PlayerMovement PlayerMove;
    public GameObject Player;
    private bool PlayerisHere;
    public bool Taken;
    public GameObject MySelf;


    [Header("HORRORSOUND")]
    public AudioSource TakeSound;
    
    void Start()
    {
        
    }

    /// <summary>
    /// The player is frozen before the coroutine runs. Movement comes back 2.2 seconds later, after
    /// Taked and CanMoveSlow.
    /// </summary>
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E) && PlayerisHere && !Taken){
            Player.GetComponent<Animator>().SetBool("Talk", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            PlayerMove.MoveSpeed = 0f;
            PlayerMove.CanMove = false;
            // Cleared at once, so a second E within the wait starts no second Taked.
            PlayerisHere = false;
            take();
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo){
        // The object can only be picked up once. After Taken is set, entering the trigger no
        // longer lights the E prompt.
        if( TalkInfo.name == "DUDE" && !Taken){
            PlayerisHere = true;
            PlayerMove.E_BUTTON = true;
        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo){
        if( TalkInfo.name == "DUDE"){
            PlayerisHere = false;
            PlayerMove.E_BUTTON = false;
        }
    }
    void take(){
        StartCoroutine(Taked());

    }
    /// <summary>
    /// Taken is set only after the 2 second delay; PlayerisHere, cleared at the press, keeps E from
    /// starting a second coroutine inside that window.
    /// </summary>
    IEnumerator Taked(){
        yield return new WaitForSeconds(2f);
        Player.GetComponent<Animator>().SetBool("Talk", false);
        TakeSound.Play();
        GetComponent<SpriteRenderer>().enabled = false;
        StartCoroutine(CanMoveSlow());
        Taken = true;
        PlayerisHere = false;
        PlayerMove.E_BUTTON = false;
    }
    IEnumerator CanMoveSlow(){
        yield return new WaitForSeconds(0.2f);
        PlayerMove.CanMove = true;
        PlayerMove.MoveSpeed = 85f;

    }
}
