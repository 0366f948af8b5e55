/*
 * When the collider named DUDE enters this trigger, this plays the isIN animation and turns off
 * the player's box and circle colliders. It also makes the player's Rigidbody2D static, blocks
 * movement and the E button, and sets the public isExit flag.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public GameObject Player;
    public PlayerMovement playerMovement;
    public bool isExit;
   
    void Start()
    {
        isExit = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
   {
       if(TalkInfo.name == "DUDE")
       {
           Player.GetComponent<Animator>().SetBool("isIN",true);
           Player.GetComponent<BoxCollider2D>().enabled = false;
           Player.GetComponent<CircleCollider2D>().enabled = false;
           // A static body is no longer moved by physics, so the player stays in place; nothing
           // here undoes these changes.
           Player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
           playerMovement.CanMove = false;
           playerMovement.E_BUTTON = false;
           isExit = true;

       }
   }




}
