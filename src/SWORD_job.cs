/*
 * Handles a scene ending in two steps. Doit shows klo, asks BACK_CONTROLL to mute the music, and
 * swaps the Selfie object for Selfie_Dead. END sets sceneisend, which starts a fade of
 * Elevator_Black to opaque at 0.5 per second. Seven seconds after full opacity, SCENE_1 is loaded
 * and replaces the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class SWORD_job : MonoBehaviour {

	public GameObject Elevator_Black;
	public Image ElevatorImageAlpha;
	public int Elevator_Black_Alpha;
	public GameObject klo;
	public GameObject Selfie;
	public GameObject Selfie_Dead;
	bool sceneisend;
	public BACK_CONTROLL MUTE_MUSIC;

	// Start is called before the first frame update
	void Start(){
		Elevator_Black_Alpha = 0;
	}

    // Update is called once per frame
    void Update(){
    		if(sceneisend){
    		Elevator_Black_ON();
    		}
    }

    void Doit(){
    	klo.SetActive(true);
    	// Setting the flag only signals BACK_CONTROLL; whatever muting follows happens in that
    	// component.
    	MUTE_MUSIC.MUTE_MUSIC = true;
    	Selfie.SetActive(false);
    	Selfie_Dead.SetActive(true);
    }

    void Elevator_Black_ON()
    	{
    	if(Elevator_Black_Alpha == 0){
    		// The Image is looked up once, in phase 0. Later frames reuse the cached reference.
    		ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
    		}
    	ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);
    	// From alpha 0, the fade reaches 1 after about 2 s of frames.
    	if(ElevatorImageAlpha.color.a >= 1){
    		Elevator_Black_Alpha = 1;
    		StartCoroutine(TONEXTSCENE());
    		}
    	}

     void END()
    		{
    		sceneisend = true;
    		}



      IEnumerator TONEXTSCENE()
       {
       	yield return new WaitForSeconds(7);
       SceneManager.LoadScene("SCENE_1", LoadSceneMode.Single);
         }
}
