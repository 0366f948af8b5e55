using UnityEngine;

/// <summary>
/// This class has no behaviour; it can serve as a marker component.
/// </summary>
public class DAVIS_SCENE_2 : MonoBehaviour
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
