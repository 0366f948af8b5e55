using UnityEngine;

/// <summary>
/// Severed head: one upward impulse of 7, then a constant leftward slide and spin.
/// </summary>
public class COMMANDER_HEAD : MonoBehaviour
{
    public Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb.AddForce(transform.up * 7, ForceMode2D.Impulse);
    }

    // Update is called once per frame
    void Update()
    {
        rb.velocity = new Vector2(-12, rb.velocity.y);

        // The spin is 2 degrees per frame, so it turns faster at higher frame rates.
        rb.transform.Rotate(new Vector3(0, 0, -2));
    }
}
