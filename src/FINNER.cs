/*
 * A Player-tagged object entering the trigger freezes the STAZHER_CONTROLLER, hides the player's
 * renderer and sets its "TalkGUN" animation. From then on, Update darkens a black overlay and
 * lowers Horror_Music's volume every frame, and three seconds after the overlay is opaque FIN
 * loads the "SCREAMER_JUMP_RUN" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FINNER : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public GameObject Player;
    public STAZHER_CONTROLLER playerMovement;
    private bool sceneisend;
    [Header("Sounds")]
    public GameObject Horror_Music;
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
            // At 0.3 per second, a track at volume 1 falls silent after about 3.3 seconds; the
            // overlay, rising 0.5 per second from 0, is opaque after 2.
            Horror_Music.GetComponent<AudioSource>().volume = Horror_Music.GetComponent<AudioSource>().volume - 0.3f * Time.deltaTime;
        }
    }
    void Elevator_Black_ON()
    {
		// Start zeroes Elevator_Black_Alpha, so this lookup runs from the first fade frame.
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
       yield return new WaitForSeconds(3);
       SceneManager.LoadScene("SCREAMER_JUMP_RUN", LoadSceneMode.Single); 
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
        if(TalkInfo.CompareTag("Player"))
        {
            sceneisend = true;
            playerMovement.CanMove  = false;
            Player.GetComponent<Renderer>().enabled = false;
            Player.GetComponent<Animator>().SetBool("TalkGUN", true);
        }
        
    }
}
