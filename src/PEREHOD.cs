/*
 * Drives a vehicle off-screen. Once SitingInTaxi is set, the body gets an x velocity of -20 after
 * 4.5 s, and when it is more than 32 units left of its start the ElevatorAction scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PEREHOD : MonoBehaviour
{
    public PlayerMovement playerMovement;

    public Rigidbody2D rb;
    public float StopPoint;
    void Start()
    {
        StopPoint = rb.transform.position.x - 32;
        Debug.Log(StopPoint);
    }
    void Update()
    {
        if(playerMovement.SitingInTaxi == true)
        {
            // A new coroutine starts on each frame the flag stays set; each one sets the same
            // velocity.
            StartCoroutine(Perehiv25());
        }
        if(rb.transform.position.x < StopPoint)
        {
            SceneManager.LoadScene("ElevatorAction");
        }
    }

    IEnumerator Perehiv25()
    {
        yield return new WaitForSeconds(4.5f);
        rb.velocity = new Vector2(-20.0f , rb.velocity.y);
    }
}
