/*
 * Runs a timed sequence from scene start. After 9 s it stops both turrets, the SWAT shooter and
 * the particle effect, mutes both beat tracks and starts the guitar riff. 3 s later, 12 s after
 * start, it marks the player as present for the street talk and shows the prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class STREET_OUT : MonoBehaviour
{
   
public TUREL_SHOOT TUREL_1;
public TUREL_SHOOT TUREL_2;
public SWAT_SECOND_FIRE sWAT;
public GameObject BEAT_1;
public GameObject BEAT_2;
public GameObject GUITAR_RIFF;

    public GameObject BUTTON;

public ParticleSystem KLO_PARTIKLES;

public SWAT_STREET_TALK _STREET_TALK;
    void Start()
    {
        StartCoroutine(CanMoveSlow());
    }
    void Update()
    {
   
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(9.0f);
                TUREL_1.SHOOT=false;
                TUREL_2.SHOOT=false;
                sWAT.SHOOT=false;
               KLO_PARTIKLES.Stop();
                // The beats are muted by volume 0 rather than stopped, so their AudioSources keep
                // playing silently.
                BEAT_1.GetComponent<AudioSource>().volume =0f;
                BEAT_2.GetComponent<AudioSource>().volume =0f;
                GUITAR_RIFF.SetActive(true);
                StartCoroutine(CanMoveSlow2());
    
    }
    IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(3.0f);
                _STREET_TALK.PlayerIsHere=true;
                BUTTON.SetActive(true);
    
    }



}
