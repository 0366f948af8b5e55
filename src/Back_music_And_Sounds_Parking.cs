/*
 * Mixes the parking basement's audio. It fades the horror music in to 0.3 and plays the monster
 * sound each time MonsterIsAwake is set. While the basement elevator is off, it swaps the music
 * and violin for the guitar track, and it fades the guitar while the service elevator is closed.
 */
using UnityEngine;

public class Back_music_And_Sounds_Parking : MonoBehaviour
{

    bool sceneisbegin = true;
    public bool MonsterIsAwake;

    public Elevator_SERVICES elevator_SERVICES;

    [Header("Sounds")]
    public AudioSource MonsterSound;
    public AudioSource Basement_Horror_Music;

    public AudioSource Basement_Horror_Music_SKRIPKA;

    public AudioSource Basement_Horror_GUITAR;

    public ElevatorDoors ElevatorBasement;

    void Start()
    {
        
    }

    void Update()
    {

         if (sceneisbegin && Basement_Horror_Music.volume < 0.3f) 
        {
            Basement_Horror_Music.volume = Basement_Horror_Music.volume + (0.1f * Time.deltaTime);
        }

        if (Basement_Horror_Music.volume >= 0.3f) 
        {
            sceneisbegin = false;
        }

        if (MonsterIsAwake) 
        {
          MonsterSound.Play();
          // Cleared after playing, so the sound starts once each time another script sets the
          // flag.
          MonsterIsAwake = false;
        }

        // Runs on every frame while the flag is set, so the guitar track is started only when it
        // is not already playing.
        if (ElevatorBasement.Elevator_OFF) 
        {
         Basement_Horror_Music.Stop();
         Basement_Horror_Music_SKRIPKA.Stop();
         if (Basement_Horror_GUITAR.isPlaying == false)
         {
          Basement_Horror_GUITAR.Play();
         }
        }

        if (elevator_SERVICES.closed) 
        {
            // Drops volume by 0.1 per second, so a full-volume guitar fades out in ten seconds.
            Basement_Horror_GUITAR.volume = Basement_Horror_GUITAR.volume - (0.1f * Time.deltaTime);
        }
    }
}
