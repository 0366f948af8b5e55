/*
 * A Player-tagged object entering the trigger freezes the WALKER_CONTROLLER and sets the player's
 * "TalkF" animation. Update then darkens the black overlay at 0.5 per second and lowers
 * Horror_Music at 0.35 per second, and two seconds after the overlay is opaque FIN loads
 * SCENE_NAME.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FINNER_WALKER : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public GameObject Player;
    public WALKER_CONTROLLER playerMovement;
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
       // The overlay takes 2 seconds from 0 and this wait adds 2 more, so the scene loads about 4
       // seconds after the trigger. By then, music that started at volume 1 has already reached 0,
       // which takes about 2.9 seconds.
       yield return new WaitForSeconds(2);
       SceneManager.LoadScene(SCENE_NAME, LoadSceneMode.Single); 
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
        if(TalkInfo.CompareTag("Player"))
        {
            sceneisend = true;
            playerMovement.CanMove  = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
        }
        
    }
}
