/*
 * Fades out a black overlay: three seconds after Start, Update lowers the alpha of
 * Elevator_Black's Image by 0.5 per second every frame, so an alpha of 1 becomes transparent two
 * seconds later. The Image is fetched while Elevator_Black_Alpha is 1, the value Start sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroFADE : MonoBehaviour
{
    public GameObject Elevator_Black;
    public UnityEngine.UI.Image ElevatorImageAlpha;

    public int Elevator_Black_Alpha;
    private bool scenestart;

    // Start is called before the first frame update
    void Start()
    {
        Elevator_Black_Alpha = 1;
        StartCoroutine(Starter());
        
    }

    // Update is called once per frame
    void Update()
    {
        if (scenestart)
        {
            Elevator_Black_OFF();
        }
    }

    void Elevator_Black_OFF()
    {

        if (Elevator_Black_Alpha == 1)
        {

            ElevatorImageAlpha = Elevator_Black.GetComponent<UnityEngine.UI.Image>();

        }
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.5f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a >= 0f)
        {
            Elevator_Black_Alpha = 0;
        }
    }

    IEnumerator Starter()
    {
        yield return new WaitForSeconds(3f);
        scenestart = true;


    }
}
