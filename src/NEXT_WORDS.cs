/*
 * Plays an ending sequence. Three word objects appear 2, 4 and 8 seconds after Start, each with
 * the same one-shot clip. At 9 seconds the final scene and music objects are activated and the
 * word container is destroyed. Meanwhile Update lowers the background music volume by a fixed
 * amount every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NEXT_WORDS : MonoBehaviour
{
    public GameObject NEXT_WORD;
    public GameObject NEXT_WORD2;
    public GameObject NEXT_WORD3;
    public GameObject FIN_SCENE;
    public GameObject FIN_MUSIC;
    public GameObject BACK_MUSIC;
    public GameObject WORDS;
    public AudioSource SOUND;
    public AudioClip CLIP;

    
    void Start()
    {
        StartCoroutine(CanMoveSlow());
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame, not per second. At 60 fps that is 0.011 × 60 = 0.66 per second,
        // so a volume of 1 is silent after about 1.5 seconds, and AudioSource keeps it clamped at
        // zero.
        BACK_MUSIC.GetComponent<AudioSource>().volume = BACK_MUSIC.GetComponent<AudioSource>().volume - 0.011f;
    }

    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(2f);
        NEXT_WORD.SetActive(true);
        StartCoroutine(CanMoveSlow2());
        SOUND.PlayOneShot(CLIP); 
    }    
    private IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(2f);
        NEXT_WORD2.SetActive(true);
        SOUND.PlayOneShot(CLIP);
        StartCoroutine(CanMoveSlow3());
    }
    private IEnumerator CanMoveSlow3()
    {
        yield return new WaitForSeconds(4f);
        NEXT_WORD3.SetActive(true);
        SOUND.PlayOneShot(CLIP);
        StartCoroutine(CanMoveSlow4());
    }
    private IEnumerator CanMoveSlow4()
    {
        yield return new WaitForSeconds(1f);
        FIN_SCENE.SetActive(true);
        FIN_MUSIC.SetActive(true);
        Destroy(WORDS);
    }
}
