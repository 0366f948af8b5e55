using UnityEngine;

public class THROWER_RUN : MonoBehaviour
{
    public Rigidbody2D rb;
    public int speed;
    bool RUN = true;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // RUN is never cleared here, so the runner keeps moving at a constant speed.
        if(RUN == true)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
        }
    }
}
