using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RADIO_WORDS : MonoBehaviour
{
    public GameObject NEXT_WORD;
    public GameObject NEXT_WORD2;
    public GameObject NEXT_WORD3;
    public GameObject NEXT_WORD4;
    public GameObject NEXT_WORD5;
    public GameObject NEXT_WORD6;
    public GameObject NEXT_WORD7;
    public GameObject NEXT_WORD8;
    public GameObject NEXT_WORD9;
    public GameObject NEXT_WORD10;
    public AudioSource SOUND;
    public AudioClip CLIP;
    public AudioClip HORROR;

    void Start()
    {
        StartCoroutine(CanMoveSlow());
    }

    void Update()
    {

    }

    /// <summary>
    /// Each step waits, shows its word, starts the next step and plays the click; delays are
    /// 3,3,3,3,7,3,5,3,3,8 seconds, so word ten appears 41 s after Start.
    /// </summary>
    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(3f);
        NEXT_WORD.SetActive(true);
        StartCoroutine(CanMoveSlow2());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(3f);
        NEXT_WORD2.SetActive(true);
        StartCoroutine(CanMoveSlow3());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow3()
    {
        yield return new WaitForSeconds(3f);
        NEXT_WORD3.SetActive(true);
        StartCoroutine(CanMoveSlow4());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow4()
    {
        yield return new WaitForSeconds(3f);
        NEXT_WORD4.SetActive(true);
        StartCoroutine(CanMoveSlow5());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow5()
    {
        yield return new WaitForSeconds(7f);
        NEXT_WORD5.SetActive(true);
        StartCoroutine(CanMoveSlow6());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow6()
    {
        yield return new WaitForSeconds(3f);
        NEXT_WORD6.SetActive(true);
        StartCoroutine(CanMoveSlow7());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow7()
    {
        yield return new WaitForSeconds(5f);
        NEXT_WORD7.SetActive(true);
        StartCoroutine(CanMoveSlow8());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow8()
    {
        yield return new WaitForSeconds(3f);
        NEXT_WORD8.SetActive(true);
        StartCoroutine(CanMoveSlow9());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow9()
    {
        yield return new WaitForSeconds(3f);
        NEXT_WORD9.SetActive(true);
        StartCoroutine(CanMoveSlow10());
        SOUND.PlayOneShot(CLIP);
    }

    IEnumerator CanMoveSlow10()
    {
        yield return new WaitForSeconds(8f);
        NEXT_WORD10.SetActive(true);
        StartCoroutine(CanMoveSlow11());
        SOUND.PlayOneShot(CLIP);
        // The horror clip overlaps the last click because PlayOneShot does not cut earlier shots.
        SOUND.PlayOneShot(HORROR);
    }

    /// <summary>
    /// The exit scene loads eight seconds after the last word, 49 s after Start.
    /// </summary>
    IEnumerator CanMoveSlow11()
    {
        yield return new WaitForSeconds(8f);
        SceneManager.LoadScene("EXIT_SCENE", LoadSceneMode.Single);
    }
}
