/*
 * Controls the end screen. Horror_Music fades in toward 0.8 at 0.4 per second. The public
 * GoToMainMENU shows the Elevator_Black image, fades it in and the music out, and loads MENU after
 * 3 seconds, while Quit closes the application.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class END_SCRIPT : MonoBehaviour
{
    public GameObject    Elevator_Black;
    public Image    ElevatorImageAlpha;
    public int      Elevator_Black_Alpha;
    private bool sceneisbegin = true;
    private bool sceneisend;
    [Header ("Sounds")]
    public AudioSource Horror_Music;
    // Start is called before the first frame update
    void Start()
    {
        Elevator_Black_Alpha = 0;
    }

    public void GoToMainMENU()
    {
        sceneisend = true;
        Elevator_Black.SetActive(true);
        StartCoroutine(Menu());
    }
    public void Quit()
    {
        Application.Quit();
    }

    void Update()
    {
         // Starting from 0, the fade-in takes 2 seconds, and it stops for good once volume reaches
         // 0.8 because sceneisbegin is never set again.
         if(sceneisbegin == true && Horror_Music.volume < 0.8)
        {
            Horror_Music.volume += 0.4f * Time.deltaTime;
        }
        
        if(Horror_Music.volume >= 0.8)
        {
            sceneisbegin = false;
        }
        

        if(sceneisend == true)
        {
            Elevator_Black_ON();
            // At 0.3 per second, music at 0.8 reaches 0 after about 2.7 s, which falls within the
            // 3 s wait before MENU loads.
            Horror_Music.volume -= 0.3f * Time.deltaTime;
        }

    }
    
     private void Elevator_Black_ON()
    {
        if(Elevator_Black_Alpha == 0)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        // From 0, alpha reaches 1 after about 2 s; the scene change is timed by Menu, not by this
        // fade.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r,ElevatorImageAlpha.color.g,ElevatorImageAlpha.color.b,
        ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);

        if(ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
        }

    }

    IEnumerator Menu()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("MENU");

    }
}
