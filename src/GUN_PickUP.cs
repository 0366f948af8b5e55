using UnityEngine;
using UnityEngine.SceneManagement;

public class GUN_PickUP : MonoBehaviour
{

    public PlayerMovement Player;
    void Start()
    {
        
    }

    void Update() // после того как подобрал убить объест
    {
        // The pickup object is removed once the player has picked up the gun.
        if (Player.PickUPGun)
        {
            Destroy(gameObject);
        }
    }
}
