/*
 * Removes an opening black overlay and swaps scenes on timers. Starter waits three seconds and
 * enables scenestart; from then on, Update calls Elevator_Black_OFF every frame to lower the Image
 * alpha on Elevator_Black by 0.5 per second, so full black fades out in two seconds.
 * Elevator_Black_OFF also starts Starter2, which hides the text canvas four seconds later. It
 * starts Starter3 as well, which replaces the front reader scene with the main scene after six
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class INTRO_WORD : MonoBehaviour
{
    public GameObject TEXT_CANVAS;
    public GameObject FRONT_READER_SCENE;
    public GameObject MAIN_SCENE;
    public GameObject Elevator_Black;
    public UnityEngine.UI.Image ElevatorImageAlpha;

    public int Elevator_Black_Alpha;
    private bool scenestart;

    // Start is called before the first frame update
    void Start()
    {
        // A value of 1 makes the first Elevator_Black_OFF call fetch the Image before it is used.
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
            StartCoroutine(Starter2());
            StartCoroutine(Starter3());
        }
    }
    IEnumerator Starter()
    {
        yield return new WaitForSeconds(3f);
        scenestart = true;
        

    }
    IEnumerator Starter2()
    {
        yield return new WaitForSeconds(4f);
        TEXT_CANVAS.SetActive(false);
        
    }
    IEnumerator Starter3()
    {
        yield return new WaitForSeconds(6f);
        FRONT_READER_SCENE.SetActive(false);
        MAIN_SCENE.SetActive(true);

    }



}
