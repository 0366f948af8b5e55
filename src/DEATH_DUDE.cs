/*
 * Starts two timers: after 2.5 s ROOM_SOUND is enabled, and after 3 s the Animator's "Hit" flag is
 * set. DIE hands control back through the door's RELEASE_PLayer, which destroys the door, and then
 * destroys ROOM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DEATH_DUDE : MonoBehaviour
{
    public GameObject ROOM;
    public GameObject ROOM_SOUND;
    public DOOR_SCENES dOOR;

    // Start is called before the first frame update
    void Start()
    {

        StartCoroutine(CanMoveSlow());
        StartCoroutine(CanMoveSlow2());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(2.5f);

        ROOM_SOUND.SetActive(true);
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(3f);
        GetComponent<Animator>().SetBool("Hit", true);

    }

    void DIE()
    {
        dOOR.RELEASE_PLayer();
        Destroy(ROOM);
    }




    
}
