using UnityEngine;

public class ACTIVATOR_UNIVERSAL : MonoBehaviour
{
    public GameObject ACTIVATING_OBJ;
    public bool playerishere;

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
        // Matched by the Player tag, so any tagged collider counts.
        if (TalkInfo.CompareTag("Player"))
        {
            // Only the first entry activates; presetting playerishere true skips it.
            if (playerishere == false)
            {
                ACTIVATING_OBJ.SetActive(true);
            }
            
            playerishere = true;
        }
    }
}
