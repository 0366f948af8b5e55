/*
 * Removes its own GameObject 0.9 seconds after Start through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class impulser : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(SceneGo());
    }

    void Update()
    {
        
    }

    IEnumerator SceneGo() 
    {
    yield return new WaitForSeconds(0.9f);
    Destroy(this.gameObject);
    }
}
