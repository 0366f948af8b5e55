/*
 * Three seconds after Start, it begins changing a black overlay's alpha each frame and then runs a
 * timed chain. Seven seconds on, it shows HOUR_TEXT and sets StartRED on the music script; twelve
 * seconds after that, it activates Kolodec, hides CAVE and UP and destroys its own GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FADE_OUT : MonoBehaviour
{
    public GameObject Elevator_Black;
    public GameObject HOUR_TEXT;
    public GameObject Kolodec;
    public GameObject CAVE;
    public GameObject UP;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    private bool scenestart;
    public music_Man_Hole2 music_Man_Hole2;
    // Start is called before the first frame update
    void Start()
    {
        // Start sets Elevator_Black_Alpha to 1 so that the first Elevator_Black_OFF call fetches
        // the Image.
        Elevator_Black_Alpha = 1;
        StartCoroutine(Starter());
    }

    // Update is called once per frame
    void Update()
    {
        if(scenestart)
        {
            Elevator_Black_OFF();
        }
        
    }

    void Elevator_Black_OFF()
    {
		if(Elevator_Black_Alpha == 1)
		{
			ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
		}
        // Adds 0.5 per second to the overlay's current alpha and keeps its colour.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);

		if(ElevatorImageAlpha.color.a >= 0)
		{
            Elevator_Black_Alpha = 0;
            StartCoroutine(Starter2());
        }
    }

    IEnumerator Starter()
    {
        yield return new WaitForSeconds(3);
        scenestart = true;
    }
    IEnumerator Starter2()
    {
        yield return new WaitForSeconds(7);
        HOUR_TEXT.SetActive(true);
        // doit stays true only until the first Starter2 reaches this point, so StartRED is set
        // once even if Starter2 runs more than once.
        if(doit)
        {
            music_Man_Hole2.StartRED = true;
            doit = false;
        }
        StartCoroutine(Starter3());
    }
    IEnumerator Starter3()
    {
        yield return new WaitForSeconds(12);
        Kolodec.SetActive(true);
        CAVE.SetActive(false);
        UP.SetActive(false);
        Destroy(this.gameObject);
    }
    private bool doit = true;
}
