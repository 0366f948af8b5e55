using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;

public class MASKED_DOWN_TO_STAIRS : MonoBehaviour
{
    public int speed = 2;
    
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is set again every frame, so speed and fall stay constant and override gravity.
        rb.velocity = new Vector2(speed, -1);
    }
}
