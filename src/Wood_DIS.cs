using UnityEngine;

public class Wood_DIS : MonoBehaviour
{
    public GameObject Warior;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides Warior; nothing in this class calls this method.
    /// </summary>
    void Disapire()
    {
        Warior.SetActive(false);
    }
    
}
