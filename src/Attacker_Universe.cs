using UnityEngine;

public class Attacker_Universe : MonoBehaviour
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
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "BAM_0")
        {
            // Matched by exact name BAM_0; nothing here ever clears the flag.
            PlayerisHere = true;
        }
    }
}
