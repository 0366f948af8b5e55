using UnityEngine;

/// <summary>
/// Only shows the button while a "Player" tagged collider is inside; it does nothing when E is
/// pressed.
/// </summary>
public class DetectiveDOOR : MonoBehaviour
{
    public GameObject BUTTON;
    public bool       PlayerIsHere;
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
         if(TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            BUTTON.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Player")) 
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
}
