using UnityEngine;

public class PlayerHeadManager : MonoBehaviour
{
    // Start is called before the first frame update
    public bool playerishere;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// playerishere makes each trigger spawn a dead guard once; ParkManager resets it on respawn.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE" && playerishere == false)
        {

            Instantiate(DEAD_GUARD, DEADPOINT.position, DEADPOINT.rotation);
            back_Music_And_Sounds_Parking.MonsterIsAwake = true;
            playerishere = true;
        }
    }
    public Back_music_And_Sounds_Parking back_Music_And_Sounds_Parking;
    public Transform DEADPOINT;
    public GameObject DEAD_GUARD;

}
