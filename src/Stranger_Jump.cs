/*
 * Each Sting call plays the stinger and starts a ten-second timer. When the first timer finishes,
 * it plays TITRY and shows HOLE. BLACKPAN only shows the BLACK object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stranger_Jump : MonoBehaviour
{
    public GameObject BLACK;
    public GameObject HOLE;
    public AudioSource STINGER;
    public AudioSource TITRY;
    bool doit = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void BLACKPAN()
    {
        BLACK.SetActive(true);
    }

    private void Sting()
    {
        STINGER.Play();
        StartCoroutine(Starter());
    }
    private IEnumerator Starter()
    {
        // Later Sting calls still start timers, but doit makes their completion do nothing.
        yield return new WaitForSeconds(10f);
        if (doit == true)
        {
            TITRY.Play();
            HOLE.SetActive(true);
            doit = false;
        }

    }

}
