/*
 * Drives the main menu. The background music fades in on load. PlayGame hides both buttons and
 * starts the exit sequence: each frame a black image fades in and the music fades out, and a
 * coroutine loads the Investigation scene after 3 seconds. Quit closes the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Unsolver_MENU : MonoBehaviour
{

    private bool sceneisbegin = true;
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    private bool sceneisend;

    [Header("Sounds")]
    public AudioSource Back_Music;
    public AudioSource Start_Sound;
    public GameObject PLAY_BUTTON;
    public GameObject EXIT_BUTTON;

    void Start()
    {
        // While this is 0, Elevator_Black_ON fetches the Image again on every call; it becomes 1
        // once the alpha reaches 1.
        Elevator_Black_Alpha = 0;
    }
    public void PlayGame()
    {
        Start_Sound.Play();
        sceneisend = true;
        // The scene load is timed only by this coroutine, not by the fades. From alpha 0 at 0.5
        // per second, the image is opaque after 2 s, before the load at 3 s.
        StartCoroutine(Menu());
        PLAY_BUTTON.SetActive(false);
        EXIT_BUTTON.SetActive(false);

    }


    public void Quit()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        // At 0.4 per second the fade-in from 0 takes about 2 s; it is marked done at 0.8, and Play
        // ends it, so it cannot fight the later fade-out.
        if (sceneisbegin == true && sceneisend == false && Back_Music.volume < 1) 
        {
            Back_Music.volume += 0.4f * Time.deltaTime;
        }
        if (Back_Music.volume >= 0.8)
        {
            sceneisbegin = false;
        }
        if (sceneisend == true)
        {
            Elevator_Black_ON();
            // Starting from volume 1 at 0.3 per second, the music is down to about 0.1 when the
            // load fires at 3 s.
            Back_Music.volume -= 0.3f * Time.deltaTime;
        }
        
    }
    private void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        
        // Only the alpha changes; the RGB values are copied from the current color, so the image
        // keeps its tint.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);

        if (ElevatorImageAlpha.color.a >= 1f)
        {
            Elevator_Black_Alpha = 1;
        }
    }
    IEnumerator Menu()
    {
        yield return new WaitForSeconds(3f);

        // The scene is loaded by name, so it has to be in the build's scene list.
        SceneManager.LoadScene("Investigation");
    }
}
