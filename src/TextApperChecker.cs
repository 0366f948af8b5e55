/*
 * Shows two text objects when the object named DUDE enters this trigger, hides them 5 seconds
 * later and then destroys this trigger object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextApperChecker : MonoBehaviour
{
    public GameObject TEXT1;
    public GameObject TEXT2;
    public GameObject Player;
    private float TextTime;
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
        if (TalkInfo.name == "DUDE")
        {
            TEXT1.SetActive(true);
            TEXT2.SetActive(true);
            StartCoroutine(Text());

        }

    }

    /// <summary>
    /// The destroy happens after hiding, so the texts stay inactive while the trigger is removed.
    /// </summary>
    private IEnumerator Text()
    {
        yield return new WaitForSeconds(5f);
        TEXT1.SetActive(false);
        TEXT2.SetActive(false);
        Destroy(this.gameObject);
    }
}
