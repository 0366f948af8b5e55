/*
 * On the first Player-tagged entry, activates the jumper and the hand, then destroys itself so it
 * acts only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;
public class BAM_CHECK : MonoBehaviour
{
    public GameObject HAND;
    public SCENE_JUMPER _JUMPER;
    

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            _JUMPER.isActive = true;
            
            HAND.SetActive(true);
           
            Destroy(gameObject);
        }
    }
}
