/*
 * Start mutes the METAL_MUSIC source and shows INJECTION. activeSWAT hides this object's own
 * sprite, turns off SWAT_Shooted and SWAT_Runner, turns on SWAT01 and SWAT_WAKER, and raises
 * MAIN_MUSIC to full volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class ACTIVATE_SWAT : MonoBehaviour
{
    public GameObject SWAT01;
    public GameObject SWAT_WAKER;
    public GameObject SWAT_Shooted;
    public GameObject SWAT_Runner;
    public GameObject METAL_MUSIC;
    public GameObject INJECTION;
    public GameObject MAIN_MUSIC;

    // Start is called before the first frame update
    void Start()
    {
       METAL_MUSIC.GetComponent<AudioSource>().volume = 0f;

       INJECTION.SetActive(true);
       
    }

    // Update is called once per frame
    void Update()
    {
        

    }
    void activeSWAT ()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        SWAT_Shooted.SetActive(false);
        SWAT_Runner.SetActive(false);
        SWAT01.SetActive(true);
        // A volume of 1 is full level; Start never changes MAIN_MUSIC.
        MAIN_MUSIC.GetComponent<AudioSource>().volume = 1f;
        SWAT_WAKER.SetActive(true);
    }
}
