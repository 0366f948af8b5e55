using UnityEngine;

/// <summary>
/// Shows the muzzle-splash object on Fire1; nothing in this script hides it again.
/// </summary>
public class ShootSplash : MonoBehaviour
{

    public GameObject Splash;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Splash.SetActive(true);
        }
    }

}
