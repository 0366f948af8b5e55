/*
 * Three seconds after Start, sets the JUMP animator flag. LETS_START, LETS_MUSIC and destriyME
 * activate the impulsers, the background music and the street; destriyME also destroys JUMP_SCENE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JUMPER_UPPEAR : MonoBehaviour
{
    public GameObject IMPULSERS;
    public GameObject BACK_MUSIC;
    public GameObject STREET;
    public GameObject JUMP_SCENE;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(START());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator START()
    {
        yield return new WaitForSeconds(3f);
        GetComponent<Animator>().SetBool("JUMP", true);



    }

    void LETS_START()
    {
        IMPULSERS.SetActive(true);
        
    }

    void LETS_MUSIC()
    {
        BACK_MUSIC.SetActive(true);
    }

    void destriyME()
    {
        STREET.SetActive(true);
        Destroy(JUMP_SCENE);
    }
}
