/*
 * Hides the word canvas 4.5 seconds after the object starts; Update is empty, so nothing else
 * happens.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SCENE_3_INTRO_TEXT_DISAPEAR : MonoBehaviour
{
    public GameObject CANVAS_WORDS; 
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
        yield return new WaitForSeconds(4.5f);
        CANVAS_WORDS.SetActive(false);
    }

}
