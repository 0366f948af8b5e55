/*
 * Five seconds after start, activates NEXT_SCENE and destroys CURRENT_SCENE, handing over from one
 * scene group to the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CCTV_TABLE : MonoBehaviour
{
    public GameObject NEXT_SCENE;
    public GameObject CURRENT_SCENE;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Starter());
    }

    IEnumerator Starter()
    {
        yield return new WaitForSeconds(5);
        NEXT_SCENE.SetActive(true);
        Destroy(CURRENT_SCENE);
    }
}
