/*
 * Pulses a 2D light's intensity on a sine wave over time, using a Light2D on the same object when
 * none is assigned.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class BLINKER : MonoBehaviour
{
    public Light2D LightSource;

    public float minIntensity = 0.5f;
    public float maxIntensity = 5f;

    public float frequency = 2f;

    public float phase = 2f;
     
     void Start ()
     {
         if (LightSource == null)
         {
             LightSource = transform.GetComponent<Light2D>();
         }

         

     }
     
     void Update () 
     {
     float omega = (Time.time + phase) * frequency;
     // Keeps only omega's fractional part, in [0, 1); one sine cycle lasts 1/frequency seconds.
     omega = omega - Mathf.Floor(omega);

     LightSource.intensity = maxIntensity * Mathf.Sin(2f *  Mathf.PI * omega) + minIntensity;

     }
}
