using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Show_MENU : MonoBehaviour
{
    public GameObject MENU;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CanMoveSlow());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The menu appears 4.5 seconds after Start, whatever the player does.
    /// </summary>
    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(4.5f);
        MENU.SetActive(true);
    }
}
