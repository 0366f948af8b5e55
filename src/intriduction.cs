/*
 * Plays the opening sequence by fading the Elevator_Black image. Elevator_Black_Alpha picks the
 * fade direction (1 fades out, 0 fades in), and readyStedy gates each fade. It starts true, so the
 * scene opens with a fade-out, and disco_car_checker later sets it again for the fade back to
 * black. That fade-in shows the unsolved text and runs STARTGAME, which swaps cars, puts the
 * camera on BAM and later starts the street music and police text.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering.Universal;

public class intriduction : MonoBehaviour
{

    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public bool readyStedy = true;
    public GameObject unsolved_TEXT;
    public GameObject BAM;
    public UNSOLVED_BACK_MUSIC _MUSIC;
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public AudioSource BEATTER;
    public GameObject BLACK_PANEL;
    public GameObject CAR;
    public GameObject CAR_DISCO_STREET;
    public GameObject POLICE_TEXT;

    void Start()
    {
     Elevator_Black_Alpha = 1;
     CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
      if(Elevator_Black_Alpha == 1 && readyStedy){Elevator_Black_OFF();}
      if(Elevator_Black_Alpha == 0 && readyStedy){Elevator_Black_ON();}
    }

    void Elevator_Black_OFF()
    {
      if(Elevator_Black_Alpha == 1) {ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();}
      
            // Alpha drops 0.6 per second, so a fully opaque image clears in about 1.7 seconds.
            ElevatorImageAlpha.color = new Color (ElevatorImageAlpha.color.r, 
            ElevatorImageAlpha.color.g,  ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.6f * Time.deltaTime);

            // Clearing readyStedy stops Update from calling either fade until something sets it
            // again.
            if(ElevatorImageAlpha.color.a <= 0){Elevator_Black_Alpha = 0; readyStedy = false;}
    }

    void Elevator_Black_ON()
    {
      if(Elevator_Black_Alpha == 0 && readyStedy) {ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();}
      
            ElevatorImageAlpha.color = new Color (ElevatorImageAlpha.color.r, 
            ElevatorImageAlpha.color.g,  ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.6f * Time.deltaTime);

            if(ElevatorImageAlpha.color.a >= 1){Elevator_Black_Alpha = 1; unsolved_TEXT.SetActive(true); readyStedy = false; StartCoroutine(STARTGAME());}
    }

     IEnumerator STARTGAME() 
    {
    yield return new WaitForSeconds(6f);
    BEATTER.Play();
    CAR_DISCO_STREET.SetActive(true);
    CAR.SetActive(false);
    BLACK_PANEL.SetActive(false);
    _MUSIC.StopSnap = true;
    CAM.m_Lens.FieldOfView = 60;
    CAM.Follow = BAM.transform;
    StartCoroutine(PLAYSNAP()); 
    }

     IEnumerator PLAYSNAP() 
    {
    yield return new WaitForSeconds(3f);
    _MUSIC.PlayStreetSnapper = true;
    POLICE_TEXT.SetActive(true);
    }
}
