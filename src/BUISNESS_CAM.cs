/*
 * Runs an intro in which a black overlay fades out and an object then moves left. Three seconds
 * after Start, the overlay's alpha drops until it is clear, which sets GO; while GO is set, rb
 * moves left at speed. On reaching a Finish-tagged trigger the object stops. Three seconds later
 * the virtual camera follows Player, the street talk starts and Intro is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

public class BUISNESS_CAM : MonoBehaviour
{
    public int speed = 2;

    public GameObject Intro;

    CinemachineVirtualCamera CAM;

    public GameObject Elevator_Black;

    public Image ElevatorImageAlpha;

    public GameObject CAMERA;

    /// <summary>
    /// Used as a flag: 1 while the overlay still has to fade, 0 once it is clear.
    /// </summary>
    public int Elevator_Black_Alpha;

    public bool GO;

    bool StartScene;

    public Rigidbody2D rb;

    public GameObject Player;

    public WALKER_CONTROLLER playerMovement;

    public GameObject _STREET_TALK;

    void Start()
    {
        Elevator_Black_Alpha = 1;
        StartCoroutine(SceneGo());
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        
    }

    void Update()
    {
      if (GO) 
      {
          rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
      }
      if (Elevator_Black_Alpha == 1 && StartScene)
     {
         Elevator_Black_OFF();
     }
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Finish")) 
            {
                GO = false;
                rb.velocity = new Vector2(0, 0);
                StartCoroutine(SceneGo2());
            }
         
    }

     void Elevator_Black_OFF()
    {
         if (Elevator_Black_Alpha == 1)
         {
              ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
         }
         // Drops alpha by 0.6 per second, so a fully opaque overlay clears in about 1.7 seconds.
         ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - (0.6f * Time.deltaTime));
         if (ElevatorImageAlpha.color.a <= 0)
         {
             GO = true;
             Elevator_Black_Alpha = 0;
         }
    }
     
     IEnumerator SceneGo()
    {
         
          yield return new WaitForSeconds(3f);
          StartScene = true;
    }

    IEnumerator SceneGo2()
    {
         
          yield return new WaitForSeconds(3f);
          CAM.Follow = Player.transform;
        _STREET_TALK.SetActive(true);
        Intro.SetActive(false);
    }

    
}
