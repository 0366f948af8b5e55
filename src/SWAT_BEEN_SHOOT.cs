/*
 * Moves this body left at a fixed speed until it enters a trigger tagged "Finish", where it stops.
 * PlayMusic and CamToPlayer are separate entry points with no caller in this class. CamToPlayer
 * turns on THROWER_BREATH and, 0.1 s later, points the virtual camera at CAM_POSITION. The LetsGO
 * flag lets that camera handoff happen only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using UnityEngine.SceneManagement;

public class SWAT_BEEN_SHOOT : MonoBehaviour {
	private bool GO = true;
	CinemachineVirtualCamera CAM;
	public GameObject CAMERA;
	private bool LetsGO = true;

	public Rigidbody2D rb;
	public int speed;

	public GameObject THROWER_BREATH;
	public GameObject CAM_POSITION;
	public GameObject MUSIC;

	// Start is called before the first frame update
	void Start(){
		CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

	}

    // Update is called once per frame
    void Update(){
    	if(GO){
    		// Only the horizontal velocity is overwritten, so gravity still acts on y. For
    		// example, speed 3 gives an x velocity of -3.
    		rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
    	}
    }

     void OnTriggerEnter2D(Collider2D TalkInfo){
       if(TalkInfo.CompareTag("Finish")){
       	GO = false;
       	// Zeroing the velocity matters as well as clearing GO, because Update no longer writes to
       	// the velocity after GO turns false.
       	rb.velocity = new Vector2(0, 0);
       	}
     }

     void PlayMusic()
    	{
    	MUSIC.SetActive(true);
    	}

     void CamToPlayer()
     {
     THROWER_BREATH.SetActive(true);
     StartCoroutine(CanMoveSlow());
     }
     IEnumerator CanMoveSlow()
       {
       yield return new WaitForSeconds(0.1f);
       // Repeated CamToPlayer calls still re-activate the breath object, but only the first one
       // that finishes its delay changes the camera target.
       if(LetsGO){
       CAM.Follow = CAM_POSITION.transform;
       LetsGO = false;
       }

       }
}
