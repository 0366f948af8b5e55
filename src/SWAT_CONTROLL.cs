using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SWAT_CONTROLL : MonoBehaviour {
	public Rigidbody2D rb;
	public int speed;
	public bool AIM;
	public bool GO;

	// Start is called before the first frame update
	void Start(){
	}

    // Update is called once per frame
    void Update(){
    	// While AIM stays true a fresh coroutine starts every frame, and the first one to finish
    	// sets GO after 2.5 s.
    	if(AIM){
    		GetComponent<Animator>().SetBool("AIM", true);
       		StartCoroutine(CanMoveSlow());
    	}
    	if(GO){
    		GetComponent<Animator>().SetBool("GO", true);
    		rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
    	}
    }

    IEnumerator CanMoveSlow()
       {
       yield return new WaitForSeconds(2.5f);
       GO = true;
       }
}
