/*
 * When a collider tagged Finish enters, this activates GUEST_EYE and destroys its own object, so
 * it fires only once.
 */
using UnityEngine;

public class EYES_FRONTER : MonoBehaviour
{
    public GameObject GUEST_EYE;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Finish")) 
        {
            GUEST_EYE.SetActive(true);
            Destroy(gameObject);
        }
    }
}
