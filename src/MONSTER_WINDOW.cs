using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;

public class MONSTER_WINDOW : MonoBehaviour
{
    public GameObject main_SCENE;
    public GameObject WINDOW;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Not started from this file; once run, it shows the main scene after 2.5 seconds and removes
    /// the window.
    /// </summary>
    private IEnumerator FIN()
    {
        yield return new WaitForSeconds(2.5f);
        main_SCENE.SetActive(true);
        Destroy(WINDOW);
    }
}
