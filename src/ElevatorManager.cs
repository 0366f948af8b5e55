using UnityEngine;

/// <summary>
/// Holds no state or behaviour.
/// </summary>
public class ElevatorManager : MonoBehaviour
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
