using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens EYE while the player is inside this trigger and closes it two seconds after they leave.
/// </summary>
public class EyeActivator : MonoBehaviour
{
    public GameObject EYE;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
        if(TalkInfo.CompareTag("Player"))
        {
            // Coming back in cancels the close timer of the last exit.
            StopAllCoroutines();
            EYE.GetComponent<Animator>().SetBool("Open", true);
            EYE.GetComponent<Animator>().SetBool("Close", false);
        }
        
    }
    private void OnTriggerExit2D(Collider2D TalkInfo) 
    {
        if(TalkInfo.CompareTag("Player"))
        {
            // Each exit starts its own coroutine; re-entering within two seconds stops it.
            StartCoroutine(CloseEYE());
        }
        
    }
    IEnumerator CloseEYE()
    {
        yield return new WaitForSeconds(2);
        EYE.GetComponent<Animator>().SetBool("Open", false);
        EYE.GetComponent<Animator>().SetBool("Close", true);
    }
}
