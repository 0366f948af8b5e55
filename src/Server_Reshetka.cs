/*
 * A grate that hangs kinematic until the player touches it, then becomes dynamic and drops. The
 * first touch also spawns DeadHead at DEADPOINT and destroys the grate 2 s later. Each frame, four
 * 1-unit rays against groundLayer check for nearby ground; when any hits, the fall animation plays
 * and the collider is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Server_Reshetka : MonoBehaviour
{

    public LayerMask groundLayer;
    public bool onGroundDown, onGroundUp, onGroundLeft, onGroundRight;
    private bool playerishere;
    public GameObject DeadHead;
    public Transform DEADPOINT;
    // Start is called before the first frame update
    void Start()
    {
        // Kinematic, so it stays in place until touched.
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
    }

    // Update is called once per frame
    void Update()
    {
        onGroundDown = Physics2D.Raycast(transform.position, Vector2.down, 1f, groundLayer);
        onGroundUp = Physics2D.Raycast(transform.position, Vector2.up, 1f, groundLayer);
        onGroundLeft = Physics2D.Raycast(transform.position, Vector2.left, 1f, groundLayer);
        onGroundRight = Physics2D.Raycast(transform.position, Vector2.right, 1f, groundLayer);

        // Ground within 1 unit in any of the four directions counts as contact.
        if (onGroundDown == true || onGroundUp == true || onGroundLeft == true || onGroundRight == true)
        {
            GetComponent<Animator>().SetBool("fall", true);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // The latch limits each grate instance to one head spawn and one destroy timer, even
            // if the trigger fires again.
            if (playerishere == false)
            {

                Instantiate(DeadHead, DEADPOINT.position, DEADPOINT.rotation);
                StartCoroutine(ReshetkaDown());
                playerishere = true;
            }
        }
    }

    IEnumerator ReshetkaDown()
    {
        yield return new WaitForSeconds(2f);

        Destroy(gameObject);

    }
}
