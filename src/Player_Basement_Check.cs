using UnityEngine;
using UnityEngine.SceneManagement;

public class Player_Basement_Check : MonoBehaviour
{
    public GameObject Falling_Guard;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only an object named exactly "DUDE" counts; the tag is not checked, so renaming that object
    /// stops the guard from appearing.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D TalkInfo)
        {
            if(TalkInfo.name == "DUDE")
            {
                Falling_Guard.SetActive(true);
            }
        }
}
