/*
 * Slides the SWAT team left until it leaves a trigger tagged "Mover", then stops it and shows
 * CANVAS_WORDS. After 5.5 s the screen fades to black at 0.5 per second while the music fades by
 * the same rate. Two seconds after full black, STREET_ENTER is enabled and SWAT_TEAM is disabled.
 * Movement, the timed start, the fade and the swap run in that order, linked by the GO, scenestart
 * and Doit flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class SWAT_ROLL : MonoBehaviour {

	public GameObject Elevator_Black;
	public Image ElevatorImageAlpha;
	public int Elevator_Black_Alpha;
	bool scenestart;

	bool GO = true;

	public GameObject SWAT_TEAM;
	public GameObject STREET_ENTER;
	public GameObject CANVAS_WORDS;
	public GameObject BACK_MUSIC;
	public Rigidbody2D rb;
	public int speed = 1;

	bool Doit = true;

	// Start is called before the first frame update
	void Start(){}

    // Update is called once per frame
    void Update(){
    	if(GO){
    		// The y velocity is preserved so gravity still applies. The default speed of 1 gives
    		// an x velocity of -1.
    		rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
    	}
    	if(scenestart){
    		Elevator_Black_ON();
    		if(Doit){
    		BACK_MUSIC.GetComponent<AudioSource>().volume = BACK_MUSIC.GetComponent<AudioSource>().volume - (0.5f * Time.deltaTime);
    		}
    	}
    		// AudioSource clamps volume at 0, so this exact comparison is eventually met, and from
    		// then on the music step is skipped.
    		if(BACK_MUSIC.GetComponent<AudioSource>().volume == 0){
    			Doit = false;
    		}
    }

     void OnTriggerExit2D(Collider2D TalkInfo){
       if(TalkInfo.CompareTag("Mover")){
       	// Both GO and the velocity are cleared, because Update stops writing to the velocity once
       	// GO is false.
       	GO = false;
       	rb.velocity = new Vector2(0, 0);
       	CANVAS_WORDS.SetActive(true);
       	StartCoroutine(Starter());
       	}
     }

      void Elevator_Black_ON()
    	{
    	if(Elevator_Black_Alpha == 0){
    		ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
    		}
    	ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);
    	if(ElevatorImageAlpha.color.a >= 1){
    		Elevator_Black_Alpha = 1;
    		StartCoroutine(Starter2());
    		}
    	}

      IEnumerator Starter()
       {
       yield return new WaitForSeconds(5.5f);
        scenestart = true;
         }
      IEnumerator Starter2()
       {
       yield return new WaitForSeconds(2f);
        STREET_ENTER.SetActive(true);
        // After this line the team object is inactive and the street scene object has taken over.
        SWAT_TEAM.SetActive(false);
         }
}
