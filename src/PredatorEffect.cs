using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the light on every frame and starts a coroutine that turns it off 0.2 seconds later.
/// </summary>
public class PredatorEffect : MonoBehaviour
{
    public GameObject PredatorLight;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame, so the light is turned on and off over and over.
        StartCoroutine(LightOff());
        PredatorLight.SetActive(true);

    }

    private IEnumerator LightOff()
    {
        yield return new WaitForSeconds(0.2f);
        PredatorLight.SetActive(false);
    }
}
