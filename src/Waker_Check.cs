using UnityEngine;

public class Waker_Check : MonoBehaviour
{
    bool playerishere;
    public AudioSource DOOR_SLAPPER;
    public GameObject impulser;
    public GameObject black_Screen;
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

        // Fires only on the first Player entry; the flag is never reset.
        if (TalkInfo.CompareTag("Player") && playerishere == false)
        {
            impulser.SetActive(true);
            black_Screen.SetActive(true);
            DOOR_SLAPPER.Play();
            playerishere = true;
        }
    }
}
