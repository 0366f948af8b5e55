using UnityEngine;

public class ZAHOD : MonoBehaviour
{
    public GameObject BLACKSCREEN;
    public Rigidbody2D rb;
    public float StopPoint;
    // Start is called before the first frame update
    void Start()
    {
        // The stop point sits 32 units left of the starting x, so a start at 10 stops at -22.
        StopPoint = rb.transform.position.x-32;
    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal speed is forced every frame while the vertical speed is left as it is.
        rb.velocity = new Vector2(-20, rb.velocity.y);
        if(rb.transform.position.x < StopPoint)
        {
            Destroy(BLACKSCREEN);
        }
    }
}
