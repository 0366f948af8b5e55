/*
 * Plays a one-time hand-washing action at the sink. An E press inside the Player-tagged trigger
 * raises the player one unit, makes its Rigidbody2D kinematic and freezes movement. HandsIsWashed
 * undoes each of these changes 3.5 s later. onetime is never cleared, so the sink works only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Toilet_Rakovina : MonoBehaviour
{
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;
    public AudioSource ToiletSound;
    private bool wash = true;
    
    // Start is called before the first frame update
    void Start(){}

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime){
            Player.GetComponent<Animator>().SetBool("Toilet", true);
            Player.transform.position = new Vector2(Player.transform.position.x, Player.transform.position.y + 1.0f);
            // A kinematic body ignores gravity, so the raised player is not pulled back down
            // during the animation. HandsIsWashed restores Dynamic.
            Player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            onetime = true;
            if (wash){
                ToiletSound.Play();
                wash = false;
            }
            
            StartCoroutine(HandsIsWashed());
            
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo){
        
        if (TalkInfo.CompareTag("Player")){
            PlayerIsHere = true;
            if (!onetime){
                BUTTON.SetActive(true);
            }

        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo){
        if (TalkInfo.CompareTag("Player")){
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
    IEnumerator HandsIsWashed(){
        yield return new WaitForSeconds(3.5f);
        Player.GetComponent<Animator>().SetBool("Toilet", false);
        // Lowers the player by the same 1.0 it was raised, so it ends where it started if nothing
        // moved it in between.
        Player.transform.position = new Vector2(Player.transform.position.x, Player.transform.position.y - 1.0f);
        Player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        playerMovement.MoveSpeed = 65f;
        playerMovement.CanMove = true;
    }
}
