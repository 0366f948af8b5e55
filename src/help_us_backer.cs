/*
 * Plays help_us the first time a collider named BLACK_MONSTER_2 enters the trigger; MonsterIsHere
 * blocks any replay on later entries.
 */
using UnityEngine;

public class help_us_backer : MonoBehaviour
{
    bool MonsterIsHere;
    [Header ("Sounds")]
    public AudioSource help_us;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.name  == "BLACK_MONSTER_2" && !MonsterIsHere)
        {help_us.Play(); MonsterIsHere = true;}
                 
    }
}
