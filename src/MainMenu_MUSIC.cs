using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


/// <summary>
/// Fades music up to 0.8 at the start, and down at 0.4 per second once sceneisend is set from
/// outside.
/// </summary>
public class MainMenu_MUSIC : MonoBehaviour
{
    public bool sceneisend;

    [Header("Sounds")]
    public AudioSource Horror_Music;
    private bool sceneisbegin = true;


    void Start() {
    }

      void Update(){
        // Once volume has reached 0.8, sceneisbegin stays false, so a later drop never fades it
        // back up; the fade-in also stops when sceneisend starts the fade-out.
        if (sceneisbegin == true && sceneisend == false && Horror_Music.volume < 0.8f){
            Horror_Music.volume = Horror_Music.volume+0.4f*Time.deltaTime;}
        if (Horror_Music.volume >= 0.8f)
        {
            sceneisbegin = false;
        }
        
        if (sceneisend == true){
            
            Horror_Music.volume = Horror_Music.volume-0.4f*Time.deltaTime;}
    }


 

}
