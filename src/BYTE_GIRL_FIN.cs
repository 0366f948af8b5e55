/*
 * FIN shows the black ending overlay; a coroutine then waits five seconds and loads the
 * SWAT_STREET scene by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BYTE_GIRL_FIN : MonoBehaviour
{
    public GameObject BLACK_FIN;

    void Start()
    {
         
    }

    void Update()
    {
        
    }

    void FIN()
    {
        BLACK_FIN.SetActive(true);
        StartCoroutine(FINAL());
    }

    IEnumerator FINAL()
    {
          yield return new WaitForSeconds(5f);
          SceneManager.LoadScene("SWAT_STREET");
    }

}
