/*
 * The fade starts when a Player-tagged object enters the trigger, or when the public sceneisend is
 * set from outside. The SWAT_CLIMB_CONTROLLER is then frozen, and each frame the black overlay
 * darkens while Horror_Music fades; a tenth of a second after the overlay is opaque, the scene
 * named SCENE_NAME is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FINNER_CLIMBER : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public GameObject Player;
    public SWAT_CLIMB_CONTROLLER playerMovement;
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
            // At 0.35 per second, a full-volume track reaches 0 after about 2.9 seconds. That is
            // longer than the 2 seconds the overlay needs from 0, so about a quarter of the volume
            // remains when the scene changes.
            Horror_Music.GetComponent<AudioSource>().volume = Horror_Music.GetComponent<AudioSource>().volume - 0.35f * Time.deltaTime;
        }
    }
    void Elevator_Black_ON()
    {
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

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
        if(TalkInfo.CompareTag("Player"))
        {
            sceneisend = true;
            playerMovement.CanMove  = false;
        }
        
    }
}
