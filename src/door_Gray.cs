/*
 * Moves the body back and forth at horizontal speed 0.5 between two marker objects. Past
 * StartDorPoint it heads left, and below EndDorPoint it heads right. Between them it keeps its
 * last direction, because the two flags change only at the markers.
 */
using UnityEngine;

public class door_Gray : MonoBehaviour
{
    public Rigidbody2D rb;
    public GameObject StartDorPoint;
    public GameObject EndDorPoint;

     private bool StartCleared;
     private bool EndCleared;

    void Start()
    {
        StartCleared = false;
        // Starting with EndCleared makes the first move go right when the door begins between the
        // markers.
        EndCleared = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x >  StartDorPoint.transform.position.x)
        {
            StartCleared = true;
            EndCleared = false;
        }
        // If both checks match, for example when the start marker lies left of the end marker,
        // this later one wins and the door moves right.
        if (transform.position.x < EndDorPoint.transform.position.x)
        {
            StartCleared = false;
            EndCleared = true;
        }

        if (StartCleared == true)
        {
            rb.velocity = new Vector2(-0.5f, rb.velocity.y);
        }
        if (EndCleared == true)
        {
            rb.velocity = new Vector2(0.5f, rb.velocity.y);
        }

    }
}
