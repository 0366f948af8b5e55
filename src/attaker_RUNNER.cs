using UnityEngine;

public class attaker_RUNNER : MonoBehaviour
{
    public bool PlayerisHere;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Latches true on first Player entry; nothing here clears it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerisHere = true;
        }
    }
}
