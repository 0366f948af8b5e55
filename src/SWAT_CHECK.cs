using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SWAT_CHECK : MonoBehaviour {

	public GameObject Elevator_Black;
	public Image ElevatorImageAlpha;
	public int Elevator_Black_Alpha;

	public GameObject BACK_MUSIC;
	bool scenestart;

	// Start is called before the first frame update
	void Start(){}

    // Update is called once per frame
    void Update(){
    	// Once the player has entered, every frame raises the black overlay's alpha and lowers the
    	// music by 0.5 per second, so full volume reaches zero in about 2 s.
    	if(scenestart){
    		Elevator_Black_ON();
     		BACK_MUSIC.GetComponent<AudioSource>().volume = BACK_MUSIC.GetComponent<AudioSource>().volume - (0.5f * Time.deltaTime);
    		}
    }

    void Elevator_Black_ON()
    	{
    	// The Image is fetched only while the fade hasn't finished; the inspector value must still
    	// be 0 for this lookup to happen.
    	if(Elevator_Black_Alpha == 0){
    		ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
    		}
    	ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);
    	// Alpha stays at or above 1 after this point, so Elevator_Black_Alpha keeps Starter to one
    	// start and the scene load to one request.
    	if(ElevatorImageAlpha.color.a >= 1 && Elevator_Black_Alpha == 0){
    		Elevator_Black_Alpha = 1;
    		StartCoroutine(Starter());
    		}
    	}
     void OnTriggerEnter2D(Collider2D TalkInfo){
       if(TalkInfo.CompareTag("Player")){
       	scenestart = true;
       }
     }
     /// <summary>
     /// After the screen goes black there is a 2.5 s hold before SWAT_IN_OFFICE replaces every
     /// loaded scene.
     /// </summary>
     IEnumerator Starter()
       {
       yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene("SWAT_IN_OFFICE", LoadSceneMode.Single);
         }
}
