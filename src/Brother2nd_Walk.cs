/*
 * Walks this brother left at 2 units per second while Walk is set and otherwise holds it still,
 * and keeps a marker 10.3 units right of the player. ComeBrother spawns FirstBrother at that
 * marker once, with a sound. Touching a Respawn-tagged trigger deactivates this object.
 */
using UnityEngine;

public class Brother2nd_Walk : MonoBehaviour
{

    public bool Walk = true;

    public Rigidbody2D rb;

    public GameObject FirstBrother;

    public GameObject Player;

    public Transform Pl_Obj_Pos;

     bool ComeBro;

    [Header("HORRORSOUND")]
    public AudioSource HATCHED;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Walk) 
        {
            rb.velocity = new Vector2 (-2f, rb.velocity.y);
        }else 
        {
            rb.velocity = new Vector2 (0, 0);
        }

        // Updated every frame, so ComeBrother spawns relative to where the player is now.
        Pl_Obj_Pos.position = new Vector2(Player.transform.position.x + 10.3f, Player.transform.position.y);
       

       

    }

    void Detected()
    {
        GetComponent<Animator>().SetBool("Hi", true);
    }

    void ComeBrother()
    {
        if (!ComeBro) 
        {
        Instantiate(FirstBrother, Pl_Obj_Pos.position, Player.transform.rotation);
        HATCHED.Play();
        ComeBro = true;
        Debug.Log("SecondBRO");
        }
        
       
        
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Respawn")) 
            {
                gameObject.SetActive(false);
                rb.velocity = new Vector2(0, 0);
            }
    }
}
