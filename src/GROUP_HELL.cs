using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows FALLER 4.5 s after the scene starts.
/// </summary>
public class GROUP_HELL : MonoBehaviour
{
    public GameObject FALLER;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CanMoveSlow());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(4.5f);
        FALLER.SetActive(true);
    }
}
