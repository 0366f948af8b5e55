/*
 * Fades a black UI image out, moves a rigidbody right while the screen is clear, then fades the
 * image back in and loads "Library_Intro". Start raises SecondBro.RiseBrother and begins a 5
 * second delay. After the delay, the image alpha drops by 0.6 per second, so starting from 1 it
 * clears in about 1.7 s. Trigger colliders named "Slower" and "NextStage" cut the speed from 1.5
 * to 0.3 and start the fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanFollow : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public Rigidbody2D rb;
    bool Slower;
    public SecondBro_HHHr SecondBro;
    bool StartScene;
    public bool GoToNextStrage;

    // Start is called before the first frame update
    public void Start()
    {
        // This is a phase flag, not the image alpha. It is 1 while the image covers the screen or
        // fades out, and 0 once the image has cleared.
        Elevator_Black_Alpha = 1;
        SecondBro.RiseBrother = true;
        StartCoroutine(SceneGo());


    }

    // Update is called once per frame
    void Update()
    {
        if (Elevator_Black_Alpha == 1 && StartScene == true)
        {
            Elevator_Black_OFF();
        }

        if(Elevator_Black_Alpha == 0 && StartScene == true && GoToNextStrage == true)
        {
            Elevator_Black_ON();
        }

        // Velocity is still set during the fade-in, because the flag stays 0 until the image is
        // fully opaque.
        if (Slower == false && Elevator_Black_Alpha == 0)
        {
            rb.velocity = new Vector2(1.5f, rb.velocity.y);
        }


        if (Slower == true && Elevator_Black_Alpha == 0)
        {
            rb.velocity = new Vector2(0.3f, rb.velocity.y);
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "Slower")
        {
            Slower = true;
        }

        if (TalkInfo.name == "NextStage")
        {
            GoToNextStrage = true;
        }

    }

   

    void Elevator_Black_OFF()
    {


        if (Elevator_Black_Alpha == 1)
        {
            // While the flag is 1, the Image is fetched again every frame of the fade-out.
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - (0.6f) * Time.deltaTime);
        if (ElevatorImageAlpha.color.a <= 0)
        {
            Elevator_Black_Alpha = 0;
        }
    }

    void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0 &&  GoToNextStrage == true)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + (0.6f) * Time.deltaTime);
        // Rising at 0.6 per second from 0, the image reaches full opacity and the scene loads
        // about 1.7 s after NextStage is touched.
        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            SceneManager.LoadScene("Library_Intro");
        }
    }

    IEnumerator SceneGo()
    {
        yield return new WaitForSeconds(5);

        StartScene = true;
    }
}
