/*
 * Plays hover and click one-shot clips on a shared AudioSource and fades menu music in up to 0.8
 * on load. A click also starts fading the music out and a black overlay in, then loads "PARTY"
 * after 6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


public class MenuSound : MonoBehaviour
{
    
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    private bool sceneisbegin=true;
    private bool sceneisend;

    
    public AudioSource ButtonSound;
    public AudioSource Horror_Music;
    public AudioClip ClickSound;
    public AudioClip HoverSound;
  


public void PlayClickSound()
    {
        ButtonSound.PlayOneShot(ClickSound);
        // Setting sceneisend stops the fade-in and starts the fade-out and overlay in Update; it
        // is never reset, so each later click starts another load coroutine.
        sceneisend = true;
        Elevator_Black.SetActive(true);
        StartCoroutine(Menu());
        
    }
    public void PlayHoverSound()
    {
        ButtonSound.PlayOneShot(HoverSound);
    }

    



      void Update(){
        // The fade-in stops when a click starts the fade-out.
        if (sceneisbegin == true && sceneisend == false && Horror_Music.volume < 0.8f){
            Horror_Music.volume = Horror_Music.volume+0.4f*Time.deltaTime;}
        if (Horror_Music.volume >= 0.8f)
        {
            sceneisbegin = false;
        }
        
        if (sceneisend == true){
            Elevator_Black_ON();
            // At 0.3 per second a volume of 0.8 reaches zero in about 2.7 seconds, well inside the
            // 6-second wait before the load.
            Horror_Music.volume = Horror_Music.volume-0.3f*Time.deltaTime;}
    }


 

    private void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0) {
            // The Image is fetched each frame until alpha reaches 1, after which the flag keeps
            // the stored reference.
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

        yield return new WaitForSeconds(6f);

        SceneManager.LoadScene("PARTY");
    }


 

}
