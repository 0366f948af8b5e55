using UnityEngine;

public class TRAIN_ACTIVATOR : MonoBehaviour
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

    /// <summary>
    /// Only the first entry of a TALK-tagged collider switches the object on, and the flag is never
    /// cleared.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("TALK"))
        {
            if(playerishere == false)
            {
                ACTIVATING_OBJ.SetActive(true);
            }
            playerishere = true;

        }
    }
}
