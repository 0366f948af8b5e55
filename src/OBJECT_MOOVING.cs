using UnityEngine;

/// <summary>
/// Slides the body left at a set speed until it enters a "Finish" trigger.
/// </summary>
public class OBJECT_MOOVING : MonoBehaviour
{
    
    public Rigidbody2D rb; 
    private bool GO = true;
    public float speed = 0.02f;
    
    // Start is called before the first frame update
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
        if (GO)
        {
            // The y velocity is kept, so gravity still acts while the body slides.
            rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
        }
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {

        if (TalkInfo.CompareTag("Finish"))
        {
            GO = false;
            rb.velocity = new Vector2(0f, 0);
        }
    }
}
