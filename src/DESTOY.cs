using UnityEngine;

public class DESTOY : MonoBehaviour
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
    /// Only the sprite is hidden; the object and its other components stay alive.
    /// </summary>
    void DestroyMaSelf()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
