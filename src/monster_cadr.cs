/*
 * Removes its own GameObject 0.03 seconds after Start, which is about two frames at 60 fps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class monster_cadr : MonoBehaviour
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
    yield return new WaitForSeconds(0.03f);
    Destroy(this.gameObject);
    }
}
