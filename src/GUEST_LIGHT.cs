/*
 * Sequences a scene step with timed coroutines. Start mutes the main music and shows the front
 * object one second later. IMPULSERS_ON enables the impulsers and plays the death sound the first
 * time only. After 2.5 seconds it releases the player through GUEST_TALK and turns on the second
 * music and the activator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUEST_LIGHT : MonoBehaviour
{
    public GameObject GUEST_FRONT;
    public GameObject IMPULSERS;
    public GUEST_TALK _TALK;
    public GameObject MAIN_MUSIC;
    public GameObject MAIN_MUSIC2;
    public GameObject ACTIVATOR;
    public AudioSource DIE;

    private bool DoIt=true;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CanMoveSlow());
        MAIN_MUSIC.GetComponent<AudioSource>().volume = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(1f);
        GUEST_FRONT.SetActive(true);
    }

    private void IMPULSERS_ON()
    {

        IMPULSERS.SetActive(true);
        if (DoIt)
        {
            DIE.Play();
            DoIt = false;
        }
        // Every call starts its own delayed release, so calling IMPULSERS_ON twice releases the
        // player twice.
        StartCoroutine(CanMoveSlow2());

    }

    IEnumerator CanMoveSlow2()
    {
                yield return new WaitForSeconds(2.5f);
        _TALK.RELEASE_PLayer();
        MAIN_MUSIC2.SetActive(true);
        ACTIVATOR.SetActive(true);
    }
}
