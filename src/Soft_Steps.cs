/*
 * Plays the Step audio source each time StepWalk runs.
 */
using UnityEngine;

public class Soft_Steps : MonoBehaviour
{

    [Header("Sounds")]
    public AudioSource Step;


    private void StepWalk()
    {
        Step.Play();
    }
}
