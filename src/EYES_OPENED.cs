using UnityEngine;

public class EYES_OPENED : MonoBehaviour
{
    public BLUE_JAKET_UP bLUE;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Has no caller in this class; it sets bLUE.Triggered, then removes this object.
    /// </summary>
    private void Ended()
    {
        bLUE.Triggered = true;
        
        Destroy(gameObject);
    }
}
