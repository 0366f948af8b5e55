using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TURN_RADIO : MonoBehaviour
{

    public GameObject WORDS;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CanMoveSlow());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// After 13 seconds from Start the WORDS object is shown.
    /// </summary>
    IEnumerator CanMoveSlow(){
        yield return new WaitForSeconds(13f);
        WORDS.SetActive(true);
    }
}
