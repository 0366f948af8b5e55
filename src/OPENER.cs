/*
 * Fades a black overlay out on scene start and fades the attached AudioSource in after a
 * one-second delay. Update lowers the overlay alpha by 0.5 per second every frame; the volume
 * rises by 0.3 per second once Starter sets Doit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class OPENER : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    private bool scenestart = true;
    private bool Doit;

    // Start is called before the first frame update
    void Start()
    {
        // Set to 1 so the first Elevator_Black_OFF call fetches the Image component.
        Elevator_Black_Alpha = 1;
        StartCoroutine(Starter());
    }

    // Update is called once per frame
    void Update()
    {
        if (scenestart == true)
        {
            Elevator_Black_OFF();
            if (Doit==true)
            {
                // From zero the volume reaches 1 after about 3.3 seconds, around 4.3 s after
                // Start; AudioSource clamps it there.
                GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 0.3f * Time.deltaTime;
            }
        } 
        if (GetComponent<AudioSource>().volume == 1)
        {
            Doit = false;
        }
    }

    private void Elevator_Black_OFF()
    {
        if (Elevator_Black_Alpha == 1)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.5f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a >= 0)
        {
            Elevator_Black_Alpha = 0;
        }
    }

    private IEnumerator Starter()
    {
        yield return new WaitForSeconds(1f);
        Doit = true;
    }

}
