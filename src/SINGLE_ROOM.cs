/*
 * Runs a timed sequence from start: the text canvas appears at 2 seconds and the opener is
 * activated at 6. At 14 seconds the text is hidden and the player's SLEEP animation flag is set.
 * All three coroutines start together, so each delay counts from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SINGLE_ROOM : MonoBehaviour
{
    public GameObject TEXT_CANVAS;
    public GameObject OPENER_;
    public GameObject Player;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Starter());
        StartCoroutine(Starter2());
        StartCoroutine(Starter3());
    }

// Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Starter()
    {
       yield return new WaitForSeconds(2);
       TEXT_CANVAS.SetActive(true);
    }
    
    IEnumerator Starter2()
    {
        yield return new WaitForSeconds(6);
        OPENER_.SetActive(true); 
    }

    IEnumerator Starter3()
    {
        yield return new WaitForSeconds(14);
        TEXT_CANVAS.SetActive(false);
        Player.GetComponent<Animator>().SetBool("SLEEP",true);   
    }
    
    
}
