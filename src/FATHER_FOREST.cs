using UnityEngine;

public class FATHER_FOREST : MonoBehaviour
{
    public Rigidbody2D rb;
    public int speed = 2;
    [Header("Sounds")]
    public AudioSource Step;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is set every frame, so vertical speed stays fixed at -speed regardless of
        // physics.
        rb.velocity = new Vector2(rb.velocity.x, -1 * speed);
    }
    /// <summary>
    /// Plays the step sound; not called from this file.
    /// </summary>
    void StepWalk()
    {
        Step.Play();
    }
    
}
