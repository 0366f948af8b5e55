using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two independent timers: the main scene appears at 3 seconds and both text canvases hide at 6
/// seconds.
/// </summary>
public class INTRO_DAVIS_WORDS : MonoBehaviour
{

    
    public GameObject TEXT_CANVAS;
    public GameObject TEXT_CANVAS2;
    public GameObject MAIN_SCENE;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Starter());
        StartCoroutine(Starter2());

    }

    // Update is called once per frame
    void Update()
    {   

        
    }


    IEnumerator Starter()
    {
        yield return new WaitForSeconds(3f);
        MAIN_SCENE.SetActive(true);
        
    }
    IEnumerator Starter2()
    {
        yield return new WaitForSeconds(6f);
        TEXT_CANVAS.SetActive(false);
        TEXT_CANVAS2.SetActive(false);
  

    }
}
