using UnityEngine;

public class UP_AND_PUSH : MonoBehaviour
{
    public GameObject BROKEN_PANEL;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            gameObject.GetComponent<Animator>().SetBool("PUSH", true);
        }
    }

    /// <summary>
    /// Has no caller in this file; it is meant to be invoked by name, such as from an animation
    /// event.
    /// </summary>
    void LookAtThePanel()
    {
        BROKEN_PANEL.SetActive(true);
    }
}
