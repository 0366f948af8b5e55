/*
 * While GO is set, pushes the rigidbody upward at speed and keeps its horizontal velocity. The
 * grate sound plays once, the first time movement starts.
 */
using UnityEngine;

public class RESHETKA_UP : MonoBehaviour
{
    public Rigidbody2D rb;
    public int speed = 2;
    public bool GO;
    /// <summary>
    /// Latches after the first Play so the sound does not restart every frame while GO stays true.
    /// </summary>
    bool SoundPlayed;
    [Header("Sounds")]
    public AudioSource Reshetka;

    void Start()
    {
       
    }
    void Update()
    {
        if (GO)
        {
            rb.velocity = new Vector2(rb.velocity.x, speed);
            if (!SoundPlayed)
            {
                Reshetka.Play();
                SoundPlayed = true;
            }
        }
    }
}
