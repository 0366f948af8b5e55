/*
 * Turns on the room sound at start. Four seconds later it releases the player through the door
 * script and destroys its own object.
 */
using System.Collections;
using UnityEngine;

public class ROOM_2_DISAPEAR : MonoBehaviour
{
    public DOOR_SCENES_2 dOOR;
    public GameObject ROOM_SOUND;
    
    private void Start()
    {
        StartCoroutine(CanMoveSlow());
        ROOM_SOUND.SetActive(true);
    }
    
    private void Update()
    {
       
    }

    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(4f);
        dOOR.RELEASE_PLayer();
        Destroy(gameObject);
    }
}
