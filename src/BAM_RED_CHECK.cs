using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;
public class BAM_RED_CHECK : MonoBehaviour
{
    public RED_JUMP_MANAGER _MANAGER;
    bool doit = true;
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
        if (TalkInfo.CompareTag("Player") && doit)
        {
            // Sets both of the manager's flags on the player's first entry; later entries do
            // nothing.
            _MANAGER.doit = true;
            _MANAGER.doit2 = true;
            doit = false;
        }
    }
}
