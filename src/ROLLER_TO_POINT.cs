/*
 * While GO is set, moves the body left at speed and keeps its vertical velocity. Touching a
 * "Finish" trigger stops it. Three seconds later, NEXT_SCENE is activated and CURRENT_SCENE is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ROLLER_TO_POINT : MonoBehaviour
{
    public Rigidbody2D rb;
    public int speed = 2;
    public bool GO;
    public GameObject NEXT_SCENE;
    public GameObject CURRENT_SCENE;

    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish"))
        {
            GO = false;
            // Zeroes the velocity as well as clearing GO, so the body does not keep sliding.
            rb.velocity = new Vector2(0, 0);
            StartCoroutine(Starter());
        }
    }
    IEnumerator Starter()
    {
        yield return new WaitForSeconds(3f);

        NEXT_SCENE.SetActive(true);
        Destroy(CURRENT_SCENE);
    }

    void Update()
    {
        if (GO)
        {
            // With the default speed of 2, the horizontal velocity is -2.
            rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
          
        }
      
    }
}
