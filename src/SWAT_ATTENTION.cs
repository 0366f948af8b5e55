/*
 * When the Player enters the trigger, it stops the COMMANDER_CONTROLLER player: speed and velocity
 * go to 0, CanMove to false, and the Talk animation plays. It shows the black screen and plays the
 * hand-up sound on the first entry. 2.5 s later it shows the prompt and arms onetime, after which
 * E activates FRONT_INTRO once. Nothing here gives movement back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SWAT_ATTENTION : MonoBehaviour
{
    public AudioSource Hand_UP;
    public GameObject BUTTON;
    public GameObject FRONT_INTRO;
    public GameObject Player;
    public COMMANDER_CONTROLLER playerMovement;
    public bool PlayerIsHere;
    public GameObject BLACK_CSREEN;
    /// <summary>
    /// Here true means waiting for E. The coroutine sets it and the E press clears it.
    /// </summary>
    bool onetime;
    bool playHand=true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime==true)
        {
        FRONT_INTRO.SetActive(true);
        onetime=false;
        }

    
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.CompareTag("Player"))
        { 
        PlayerIsHere = true;
        Player.GetComponent<Animator>().SetBool("Talk",true);
        playerMovement.Speed=0;
        playerMovement.CanMove=false;
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        BLACK_CSREEN.SetActive(true);
         if (playHand==true)
            {
                Hand_UP.Play();
                playHand=false;
            }
        // Each entry starts its own coroutine. Re-entering re-arms onetime after another 2.5 s, so
        // FRONT_INTRO can be activated again.
        StartCoroutine(CanMoveSlow());
        }
      
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(2.5f);
        BUTTON.SetActive(true);
        onetime=true;
    }

}
