/*
 * Waits 3.5 seconds after start, then activates the intro and BURAN objects and hides the word
 * canvas, all in the same frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SCENE_3_INTRO : MonoBehaviour
{
    public GameObject CANVAS_WORDS;
    public GameObject INTRO;
    public GameObject BURAN;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Starter());
    }

    void Update()
    {
        
    }

    private IEnumerator Starter()
    {
        yield return new WaitForSeconds(3.5f);
        INTRO.SetActive(true);
        BURAN.SetActive(true);
        CANVAS_WORDS.SetActive(false);
    }

}
