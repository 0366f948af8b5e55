/*
 * Holds the scene for 2 s after start, then fades Elevator_Black to opaque at 0.5 per second while
 * lowering the background music by 0.3 per second. Two seconds after the fade completes, it loads
 * SCENE_TO_LOAD in place of the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SWAT_RESPAWN : MonoBehaviour {

	public GameObject Elevator_Black;
	public Image ElevatorImageAlpha;
	public int Elevator_Black_Alpha;
	public string SCENE_TO_LOAD;
	bool sceneisend;

	[Header("Sounds")]
	public GameObject BACK_Music;
	// Start is called before the first frame update
	void Start(){
		Elevator_Black_Alpha = 0;

		StartCoroutine(START());
	}

    // Update is called once per frame
    void Update(){
    		if(sceneisend){
    		Elevator_Black_ON();
    		// Over the 2 s fade, a volume starting at 1 falls to about 0.4. AudioSource keeps the
    		// volume within 0 to 1.
    		BACK_Music.GetComponent<AudioSource>().volume = BACK_Music.GetComponent<AudioSource>().volume - (0.3f * Time.deltaTime);
    		}
    }

    	void Elevator_Black_ON()
    	{
    	if(Elevator_Black_Alpha == 0){
    		// The Image is fetched only in phase 0. After that the cached reference is reused.
    		ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
    		}
    	ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);
    	// From 0 alpha, reaching 1 takes 2 s of frames at 0.5 per second.
    	if(ElevatorImageAlpha.color.a >= 1){
    		Elevator_Black_Alpha = 1;
    		StartCoroutine(FIN());
    		}
    	}

     IEnumerator START()
       {
       yield return new WaitForSeconds(2);
       	sceneisend = true;
         }

    IEnumerator FIN()
       {
       yield return new WaitForSeconds(2);
        SceneManager.LoadScene(SCENE_TO_LOAD, LoadSceneMode.Single);
         }
}
