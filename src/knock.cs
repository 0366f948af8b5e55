/*
 * Its only behavior is destroy, which removes this GameObject when called.
 */
using UnityEngine;

public class knock : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void destroy()
    {
        Destroy(this.gameObject);
    }
}
