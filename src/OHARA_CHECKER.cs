using UnityEngine;

/// <summary>
/// Enables H_DEMON when an object named exactly "ReceptionCOP" enters.
/// </summary>
public class OHARA_CHECKER : MonoBehaviour
{
    public GameObject H_DEMON;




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

        // Compares by name, not tag; renaming that object breaks this.
        if (TalkInfo.name == "ReceptionCOP")
        {
            H_DEMON.SetActive(true);
        }

    }
}
