/*
 * When a collider named HATCHED enters the trigger, this plays the slash sound, switches this
 * object's Animator to Dead, makes Stenka bleed and raises the public hatchedOn flag; nothing
 * stops this from repeating on a second entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = UnityEngine.Random;


public class LibraryAdmin : MonoBehaviour
{
    public bool hatchedOn;
    public GameObject Stenka;
    [Header("Sounds")]
    public AudioSource Slash_Sound;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "HATCHED")
        {
            Slash_Sound.Play();
            
            GetComponent<Animator>().SetBool("Dead", true);
            
            Stenka.GetComponent<Animator>().SetBool("Bleed", true);
            
            hatchedOn = true;
        }
    }
}
