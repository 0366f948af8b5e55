using UnityEngine;

public class SHUES_UP : MonoBehaviour
{
    public bool UP;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Update()
    {
        if (UP)
        {
            // Keeps a constant upward speed of 1 while UP is set, keeping the horizontal speed.
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 1f);
        }
    }
}
