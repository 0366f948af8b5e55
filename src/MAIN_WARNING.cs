using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;

/// <summary>
/// Removes its own object after 8 seconds.
/// </summary>
public class MAIN_WARNING : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CanMoveSlow());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(8);
        Destroy(gameObject);
    }
}
