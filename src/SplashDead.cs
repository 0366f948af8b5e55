using UnityEngine;

public class SplashDead : MonoBehaviour
{
   public GameObject Dead;
    
   
   // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides the Dead object; nothing in this class calls this method.
    /// </summary>
    void DeadFunk()
    {
        Dead.SetActive(false);
    }
}
