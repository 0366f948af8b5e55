/*
 * Removes its own GameObject 0.05 seconds after it starts, using a coroutine begun in Start.
 */
using System.Collections;
using UnityEngine;

public class Destroy_CADR : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(SceneGo());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator SceneGo()
    {
        yield return new WaitForSeconds(0.05f);
        Destroy(gameObject);
    }
}
