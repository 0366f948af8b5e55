/*
 * When the player enters the trigger, this brings SWAT forward (sorting order 20) and scales it
 * up, then fades Horror_Music by 0.3 per second from then on. This object's own sound plays on the
 * first entry only. MAKE_SWAT_SMALLER sets the reverse values.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;

public class MAKE_SWAT_BIGGER : MonoBehaviour
{
   public GameObject SWAT;
   public AudioSource Horror_Music;
   private bool UNMUTE_This = true;
   private bool MUTE_This;
   void Start()
   {
       
   }

   // Update is called once per frame
   void Update()
   {
       if (MUTE_This == true)
       {
           Horror_Music.volume = Horror_Music.volume - 0.3f * Time.deltaTime;
       }
   }
   
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            SWAT.GetComponent<Renderer>().sortingOrder = 20;
            SWAT.transform.localScale = new Vector3(0.8096721f, 0.8096721f, 0.8096721f);
            
            MUTE_This = true;
            
            if (UNMUTE_This == true)
            {
                GetComponent<AudioSource>().Play();
                UNMUTE_This = false;
            }
        }
        
    }



}
