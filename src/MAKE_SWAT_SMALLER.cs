/*
 * When the player enters the trigger, this activates GROUND, pushes SWAT back to sorting order 1
 * at scale 0.7, and moves GR1 and GR2 to the Player sorting layer at order 1, undoing what
 * MAKE_SWAT_BIGGER applies. There is no latch, so each entry reapplies these values.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;

public class MAKE_SWAT_SMALLER : MonoBehaviour
{
   public GameObject SWAT;
   public GameObject GROUND;
   public GameObject GR1;
   public GameObject GR2;
   void Start()
   {
       
   }

   // Update is called once per frame
   void Update()
   {
       
   }
   
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            GROUND.SetActive(true);
            
            SWAT.GetComponent<Renderer>().sortingOrder = 1;
            
            GR1.GetComponent<Renderer>().sortingLayerName = "Player";
            GR1.GetComponent<Renderer>().sortingOrder = 1;
            GR2.GetComponent<Renderer>().sortingLayerName = "Player";
            GR2.GetComponent<Renderer>().sortingOrder = 1;
            
            SWAT.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
    }

}
