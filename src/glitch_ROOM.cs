using UnityEngine;

public class glitch_ROOM : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Takes no arguments and is not called here, so it fits as an animation event target.
    /// </summary>
    void SelfKill()
    {
        Destroy(this.gameObject);
    }
}
