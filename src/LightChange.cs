/*
 * Flickers a 2D light by setting its intensity to a new random value between minIntensity and
 * maxIntensity every frame, and falls back to a Light2D on the same object if none was assigned.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class LightChange : MonoBehaviour
{
    public float minIntensity = 0.53f;
    public float maxIntensity = 2.65f;
    public float lightIntensity;
    public Light2D LightSource;
    void Start()
    {
        if (LightSource == null)
        {
            LightSource = transform.GetComponent<Light2D>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        lightIntensity = UnityEngine.Random.Range(minIntensity, maxIntensity);
        LightSource.intensity = lightIntensity;
    }
}
