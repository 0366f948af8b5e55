/*
 * Makes a squad member follow the commander's horizontal input with a 1.5 s delay. Any nonzero
 * input launches a delayed switch to GO or BACK. A zero input stops the member at once and cancels
 * every pending switch. Update then applies the velocity and animation for whichever of GO, BACK
 * or STOP is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SWAT_SECOND_MOVE : MonoBehaviour {

	public Rigidbody2D rb;
	public int speed;
	public bool GO;
	public bool BACK;
	public bool STOP;
	public COMMANDER_CONTROLLER Commander;

	// Start is called before the first frame update
	void Start(){}

   // Update is called once per frame
    void Update(){
       if(Commander.direction.x == 0){
        // Because coroutines are cancelled whenever the commander stands still, a direction change
        // only takes effect if the input is held for the full 1.5 s.
        StopAllCoroutines();
    		STOP = true;
    		GO = false;
    		BACK = false;
    		rb.velocity = new Vector2(0, 0);
    		GetComponent<Animator>().SetBool("MOVE", false);
    		}

        if(Commander.direction.x > 0){
       		// A new coroutine starts on every frame the input is held. Each one sets the same
       		// flags 1.5 s later.
       		StartCoroutine(CanMoveSlowGO());
    		}

    	if(Commander.direction.x < 0){
       		StartCoroutine(CanMoveSlowBACK());
    		}

    	if(GO){
    		GetComponent<Animator>().SetBool("MOVE", true);
    		// GO and BACK replace only the x velocity. STOP zeroes both axes. For example, speed 4
    		// gives x velocities of 4 and -4.
    		rb.velocity = new Vector2(speed, rb.velocity.y);
    		GetComponent<Animator>().SetFloat("Direction", Commander.direction.x);
    	}
    		if(STOP){
    		   	 rb.velocity = new Vector2(0, 0);
    			 GetComponent<Animator>().SetFloat("Direction", Commander.direction.x);
    		}
    	if(BACK){
    		GetComponent<Animator>().SetBool("MOVE", true);
    		rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
    		GetComponent<Animator>().SetFloat("Direction", Commander.direction.x);
    	}
    }

    IEnumerator CanMoveSlowGO()
       {
       yield return new WaitForSeconds(1.5f);
       GO = true;
       BACK = false;
       STOP = false;
       }
    IEnumerator CanMoveSlowBACK()
       {
       yield return new WaitForSeconds(1.5f);
       GO = false;
       BACK = true;
       STOP = false;
       }

        IEnumerator CanMoveSlowSTOP()
       {
       yield return new WaitForSeconds(1.5f);
       	GetComponent<Animator>().SetBool("MOVE", false);
       GO = false;
       BACK = false;
       STOP = true;
       }
}
