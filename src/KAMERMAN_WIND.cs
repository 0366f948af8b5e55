/*
 * Plays the wind sound, raises the Animator's Speak flag, and runs a one-shot call sequence that
 * starts three sounds together and switches the LIGHT object on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;

public class KAMERMAN_WIND : MonoBehaviour
{
    public GameObject LIGHT;

    [Header("Sounds")]
    public AudioSource windSound;

    public AudioSource theCALL;
    public AudioSource AlienCome;
    public AudioSource LAUGH;

    /// <summary>
    /// Cleared by TheCall after its first run, so later calls play nothing and leave LIGHT as it
    /// is.
    /// </summary>
    private bool playthecall = true;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void WindowSoud()
    {
        windSound.Play();
    }

    private void Speaker()
    {
        GetComponent<Animator>().SetBool("Speak", true);
    }

    private void TheCall()
    {
        if (playthecall)
        {
            theCALL.Play();
            AlienCome.Play();
            LAUGH.Play();
            LIGHT.SetActive(true);
            playthecall = false;
        }
    }
}
