/*
 * Fades the main music out by 0.3 volume per second, every frame.
 */
using UnityEngine;

public class RED_MUTER : MonoBehaviour
{
    public GameObject Main_MUSIC;
    void Start()
    {

    }
    void Update()
    {
        Main_MUSIC.GetComponent<AudioSource>().volume -= 0.3f * Time.deltaTime;
    }
}
