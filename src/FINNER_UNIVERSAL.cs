/*
 * There is no trigger: the fade starts only when another script or the Inspector sets the public
 * sceneisend. Each frame then darkens the black overlay at 0.5 per second and lowers Horror_Music
 * at 0.35 per second, and 0.1 seconds after the overlay is opaque SCENE_NAME is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FINNER_UNIVERSAL : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public GameObject Player;
    public STAZHER_CONTROLLER playerMovement;
    public bool sceneisend;
    [Header("Sounds")]
    public GameObject Horror_Music;
    public string SCENE_NAME;
    // Start is called before the first frame update
    void Start()
    {
        Elevator_Black_Alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(sceneisend)
        {
            Elevator_Black_ON();
            Horror_Music.GetComponent<AudioSource>().volume = Horror_Music.GetComponent<AudioSource>().volume - 0.35f * Time.deltaTime;
        }
    }
    void Elevator_Black_ON()
    {
		// Start zeroes Elevator_Black_Alpha, and it becomes 1 only once the overlay is opaque, so
		// the Image is fetched on every fade frame before that.
		if(Elevator_Black_Alpha == 0)
		{
			ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
		}
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);

		if(ElevatorImageAlpha.color.a >= 1)
		{
            Elevator_Black_Alpha = 1;
            StartCoroutine(FIN());
        }
    }

    IEnumerator FIN()
    {
       yield return new WaitForSeconds(0.1f);
       SceneManager.LoadScene(SCENE_NAME, LoadSceneMode.Single); 
    }
}
