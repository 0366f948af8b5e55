/*
 * Lets the player fire a one-time event by pressing E inside the trigger; it plays the pickup and
 * turn sounds and sets LetsShake on the linked Broken_DOOR_SHAKE. The prompt button shows on entry
 * only before that press and hides on exit. After the press, the button stays visible until the
 * player leaves.
 */
using UnityEngine;

public class MONSTER_IS_ON : MonoBehaviour
{
    public bool onetime = false;
    
    public bool PlayerIsHere;
    public GameObject BUTTON;
    public AudioSource YOURTURN;
    public AudioSource PICKUP;
    public Broken_DOOR_SHAKE _SHAKE;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            PICKUP.Play();
            YOURTURN.Play();
            _SHAKE.LetsShake = true;
            onetime = true;
        }
    }


    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;

            if (onetime == false)
            {
                BUTTON.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
}
