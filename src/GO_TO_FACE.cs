/*
 * Once CanMove is set, every frame mutes THATTHEFUNK, moves this body right at 2 units per second
 * and starts both coroutines again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GO_TO_FACE : MonoBehaviour
{
    public bool CanMove;
    bool DoIt = true;
    bool DoIt2 = true;
    public GameObject THATTHEFUNK;
    public AudioSource DEATHSOUND;
    public GameObject BLACK_FIN;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       if(CanMove)
        {
            THATTHEFUNK.GetComponent<AudioSource>().volume = 0;
            GetComponent<Rigidbody2D>().velocity = new Vector2(2, GetComponent<Rigidbody2D>().velocity.y);
            StartCoroutine(CanMoveSlow());
            StartCoroutine(CanMoveSlow2());
        }
    }


    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.5f);
        // One copy of this coroutine is started each frame; DoIt lets only the first to finish
        // play the sound, 0.5 s after CanMove was set.
        if (DoIt)
        {
            DEATHSOUND.Play();
            DoIt = false;
        }
        
    }

    IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(1f);
        // The same guard for the black screen, 1 s after CanMove was set.
        if (DoIt2)
        {
            BLACK_FIN.SetActive(true);
            DoIt2 = false;
        }
            
    }
}
