using UnityEngine;

public class Head_Up_Dude : MonoBehaviour
{

    public GameObject BUTTON;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Animation event: starts the breathing state and shows the button.
    /// </summary>
    private void Breathe()
    {
        GetComponent<Animator>().SetBool("BREATHE", true);
        BUTTON.SetActive(true);
    }
}
