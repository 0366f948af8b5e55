using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows Wood for 25 seconds when the object named FRESER enters this trigger.
/// </summary>
public class FRESER_CHECK : MonoBehaviour
{
    public GameObject Wood;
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
        // Matches by object name, not tag, so a renamed player will not trigger it.
        if(TalkInfo.name == "FRESER")
        {
            Wood.SetActive(true);
            // Every entry starts a new timer and stops the earlier one, so Wood stays 25 seconds
            // after the latest entry.
            StopAllCoroutines();
            StartCoroutine(DestroyWood());
        }
        
    }
    IEnumerator DestroyWood()
    {
        yield return new WaitForSeconds(25);
        Wood.SetActive(false);
    }
}
