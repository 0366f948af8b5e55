using UnityEngine;

/// <summary>
/// Passer-by that starts walking left when the player touches its trigger and is destroyed after 29
/// units.
/// </summary>
public class StreetEzhCheckPlayer : MonoBehaviour
{
    public GameObject Player;
    public GameObject EZH;
    public Rigidbody2D rb;


    private float StopPoint;
    // Start is called before the first frame update
    void Start()
    {
        // Example: starting at x = 10, the object is removed once x < -19.
        StopPoint = rb.transform.position.x - 29;
    }

    // Update is called once per frame
    void Update()
    {
        if (rb.transform.position.x < StopPoint)
        {
            Destroy(EZH);
        }
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.name == "DUDE")
        {
            rb.velocity = new Vector2(-1.8f, rb.velocity.y);
            
        }
        


    }

}
