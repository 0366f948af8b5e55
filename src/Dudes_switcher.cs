/*
 * Swaps the player for the armed character while Fire2 is held. On each frame of the hold, GUN_BOY
 * is moved 0.15 units above the player and activated. On release, the player is reactivated at
 * GUN_BOY's position minus the same offset, so both objects stay aligned.
 */
using UnityEngine;

public class Dudes_switcher : MonoBehaviour
{
    public GameObject Player; // воткнуть руками
    public GameObject GUN_BOY; // воткнуть руками
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Fire2"))
        {
            GUN_BOY.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y+0.15f, Player.transform.position.z);
            GUN_BOY.SetActive(true);
            Player.SetActive(false);
        }
        if (Input.GetButtonUp("Fire2"))
        {
            GUN_BOY.SetActive(false);
            Player.SetActive(true);
            Player.transform.position = new Vector3(GUN_BOY.transform.position.x, GUN_BOY.transform.position.y - 0.15f, GUN_BOY.transform.position.z);
        }
    }
}
