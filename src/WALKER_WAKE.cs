using UnityEngine;

/// <summary>
/// Methods here have no caller in this file; they are invoked by name, such as from animation
/// events.
/// </summary>
public class WALKER_WAKE : MonoBehaviour
{
    public GameObject TV;
    public GameObject Main_Scenne;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void WAKED()
    {
        GetComponent<Animator>().SetBool("Waked", true);
    }

    void SLEEP()
    {
        GetComponent<Animator>().SetBool("SLEEP", true);
    }
    void isSLEEP()
    {
        GetComponent<Animator>().SetBool("isSLEEP", true);
    }
    /// <summary>
    /// Activates TV and deactivates the main scene as one swap.
    /// </summary>
    void TV_IS_ON()
    {
        TV.SetActive(true);
        Main_Scenne.SetActive(false);
    }
}
