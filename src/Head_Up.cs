using UnityEngine;

/// <summary>
/// This class holds no logic.
/// </summary>
public class Head_Up : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
