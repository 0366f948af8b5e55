using UnityEngine;

/// <summary>
/// Crawls left at 7 units per second until the object named "DUDE" touches it, then it stays
/// stopped.
/// </summary>
public class CELLSPIDER_ACTION : MonoBehaviour
{
    public Rigidbody2D rb;

    private int Flip_Check;
    public bool stop = false;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Animator>().SetBool("CELL", true);
        // -1 means left; velocity is this value multiplied by 7.
        Flip_Check = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if(stop == false)
        {
            rb.velocity = new Vector2(Flip_Check * 7, rb.velocity.y);
        }
        else if (stop == true)
        {
            rb.velocity = new Vector2(0, 0);
        }
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // The match is by object name, not tag, so renaming the player object breaks it.
        if (TalkInfo.name == "DUDE")
        {
            stop = true;
        }
    }
}
