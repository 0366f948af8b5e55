using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;
public class BAM_CHECKER : MonoBehaviour
{
    /// <summary>
    /// Set on the player's first entry and never cleared here, since there is no exit handler.
    /// </summary>
    public bool PlayerIsHere;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
        }
    }
}
