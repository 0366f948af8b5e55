using UnityEngine;

/// <summary>
/// Passer-by that walks left at a constant speed; the step sound is played by StepWalk.
/// </summary>
public class StreeetWalker : MonoBehaviour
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
        // Only X is set, so gravity still acts on Y.
        rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
    }

    private void StepWalk()
    {
        Step.Play();
    }
}
