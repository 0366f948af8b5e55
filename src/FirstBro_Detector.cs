/*
 * Moves this body out and back along x and spawns FirstBrother near the player. On start the
 * BroPos marker is placed at this object's position and serves as the home point. Pl_Obj_Pos is
 * kept 10.3 units right of the player each frame as the spawn point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FirstBro_Detector : MonoBehaviour
{
    public Rigidbody2D rb;
    public GameObject FirstBrother;
    public GameObject Player;
    public Transform Pl_Obj_Pos;
    public Transform BroPos;
    private bool ComeBro;
    public bool WalkFront = true;

    [Header("HORRORSOUND")]
    public AudioSource HATCHED;

    void Start()
    {
        BroPos.position = transform.position;
    }

    
    void Update()
    {
        if(WalkFront)
        { rb.velocity = new Vector2(-10, rb.velocity.y); }

        // Example: starting at x = 50, walking stops once x drops below 46; with ComeBro set, the
        // return stops once x reaches 51.
        if(WalkFront && BroPos.position.x - 4f > transform.position.x)
        { WalkFront = false; rb.velocity = new Vector2(0, 0); }

        if(ComeBro)
        {
            if (BroPos.position.x + 1f > transform.position.x)
            {
                rb.velocity = new Vector2(20, rb.velocity.y);
            }
            else
            {
                rb.velocity = new Vector2(0, 0);
            }
        }

        Pl_Obj_Pos.position = new Vector2(Player.transform.position.x + 10.3f, Player.transform.position.y);
    }

    void ComeBrother()
    {
        if(ComeBro==false)
        {
            HATCHED.Play();
            Instantiate(FirstBrother, Pl_Obj_Pos.position, Player.transform.rotation);
            // ComeBro is both the spawn-once guard and the start of the return move; Disapear also
            // sets it, after which ComeBrother spawns nothing.
            ComeBro = true;
        }
        
    }

    void Seraching()
    {
        GetComponent<Animator>().SetBool("Wait", true);
        StartCoroutine(Disapear());
    }

    IEnumerator Disapear()
    {
        yield return new WaitForSeconds(5.0f);
        ComeBro = true;
    }

    void GoGetHim()
    {
        GetComponent<Animator>().SetBool("Back", true);
    }
}
