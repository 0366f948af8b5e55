/*
 * Runs the main menu. Menu music fades in on load. Play or Resume plays a start sound, fades the
 * music out while raising the alpha of a black overlay, and loads a scene after 3 seconds. Play
 * always loads "Intro"; Resume loads the scene name read from SaveManager in Start. Quit closes
 * the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


public class MainMenu : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    private bool sceneisbegin=true;
    private bool sceneisend;


    [Header("Sounds")]
    public AudioSource Horror_Music;
    public AudioSource Start_Sound;

    public string currentScene;

    void Start() {
     Elevator_Black_Alpha = 0;
     currentScene = SaveManager.instance.CurentScene;
     // An empty saved name means no scene was recorded, so Resume falls back to "Intro", the same
     // scene Play loads.
     if (currentScene == "")
     {
            currentScene = "Intro";
            Debug.Log(currentScene);
     }

    }






    public void PlayGame()
    {
        Start_Sound.Play();
        // sceneisend is never reset, so from here on Update only fades out; the fade-in condition
        // stays false.
        sceneisend = true;
        Elevator_Black.SetActive(true);
        StartCoroutine(Menu());
    }


     public void ResumeGame()
    {
        Start_Sound.Play();
        sceneisend = true;
        Elevator_Black.SetActive(true);
        StartCoroutine(ResumeMenu());
    }



    public void Quit()
    {
        Application.Quit();
    }

      void Update(){
        // At 0.4 per second the music goes from 0 to 0.8 in about 2 seconds, unless Play or
        // Resume starts the fade-out first.
        if (sceneisbegin == true && sceneisend == false && Horror_Music.volume < 0.8f){
            Horror_Music.volume = Horror_Music.volume+0.4f*Time.deltaTime;}
        if (Horror_Music.volume >= 0.8f)
        {
            sceneisbegin = false;
        }
        
        if (sceneisend == true){
            Elevator_Black_ON();
            // At 0.3 per second a volume of 0.8 reaches zero in about 2.7 seconds, just before the
            // 3-second scene load.
            Horror_Music.volume = Horror_Music.volume-0.3f*Time.deltaTime;}
    }


 

    private void Elevator_Black_ON()
    {
        // The Image is looked up every frame while the flag is 0; once alpha reaches 1 the flag
        // becomes 1 and the stored reference is reused. From zero alpha at 0.5 per second, the
        // overlay is opaque after 2 seconds.
        if (Elevator_Black_Alpha == 0) {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
        }
    }


    private IEnumerator Menu()
    {

        yield return new WaitForSeconds(3f);

        SceneManager.LoadScene("Intro");
    }

    private IEnumerator ResumeMenu()
    {

        yield return new WaitForSeconds(3f);

        SceneManager.LoadScene(currentScene);
    }


}
