/*
 * Runs a timed sequence through four coroutines that all count from Start. Both canvases show at 4
 * seconds and hide at 7, and a ring plays at 15. At 20 a hover sound plays, the music moves from
 * RAVE_IN to half-volume RAVE_OUT, and the dance scene gives way to the party scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering.Universal;
public class BACK_CONTROLL : MonoBehaviour
{
    public bool REVERSE_MUSIC;
    public bool MUTE_MUSIC;

    public GameObject DANCE_SCENE;
    public GameObject PARTY_SCENE;
    public AudioSource _Sounds;
    public AudioSource RAVE_IN;
    public AudioSource RAVE_OUT;
    public AudioClip RingSound;
    public AudioClip HoverSound;
    public GameObject Canv1;
    public GameObject Canv2;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Canv_1());
        StartCoroutine(Canv_2());
        StartCoroutine(PhoneRing());
        StartCoroutine(SceneChange());
    }

    // Update is called once per frame
    void Update()
    {

        // Both flags are one-shot commands set from outside. Each is cleared once applied, so the
        // volumes are not forced again every frame.
        if (REVERSE_MUSIC)
        {
            RAVE_IN.volume = 1;
            RAVE_OUT.volume = 0;
            REVERSE_MUSIC = false;
        }

        if (MUTE_MUSIC)
        {
            RAVE_IN.volume = 0;
            RAVE_OUT.volume = 0;
            MUTE_MUSIC = false;
        }
    }

    IEnumerator Canv_1()
    {
        yield return new WaitForSeconds(4);
        Canv1.SetActive(true);
        Canv2.SetActive(true);
    }

    IEnumerator Canv_2()
    {
        yield return new WaitForSeconds(7);
        Canv1.SetActive(false);
        Canv2.SetActive(false);
    }
    IEnumerator PhoneRing()
    {
        yield return new WaitForSeconds(15);
        _Sounds.PlayOneShot(RingSound);
    }

    IEnumerator SceneChange()
    {
        yield return new WaitForSeconds(20);
        _Sounds.PlayOneShot(HoverSound);
        RAVE_IN.volume = 0;
        RAVE_OUT.volume = 0.5f;
        DANCE_SCENE.SetActive(false);
        PARTY_SCENE.SetActive(true);
    }
}
