using UnityEngine;

public class Rope_Catcher : MonoBehaviour
{
    public Rigidbody2D rb;
    private bool stopDown;
    public bool GoUp;
    public GameObject Player;
    public PlayerMovement playerMovement;
    private GameObject Rope;
    public AudioSource Catcher;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Falls at 2.2 until it touches Ground, then rises at 8.2 for good.
    /// </summary>
    void Update()
    {

        if (!stopDown)
        {
            rb.velocity = new Vector2(rb.velocity.x, -2.2f);
            // Played while falling, but not restarted while the clip still plays.
            if (Catcher.isPlaying == false)
            {
                Catcher.Play();
            }
        }

        else
        {
            rb.velocity = new Vector2(rb.velocity.x, 8.2f);
        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // The stopDown check makes only the first Ground contact count.
        if (TalkInfo.CompareTag("Ground") & !stopDown)
        {
            stopDown = true;
            GoUp = true;
        }
    }
}
