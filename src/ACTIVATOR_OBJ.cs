using UnityEngine;

public class ACTIVATOR_OBJ : MonoBehaviour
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
        if (TalkInfo.name == "DUDE")
        {
            // Only the first entry activates; later entries leave the object as is, even if
            // switched off meanwhile.
            if (playerishere == false)
            {
                ACTIVATING_OBJ.SetActive(true);
            }
            
            playerishere = true;
        }
    }
}
