/*
 * Provides three parameterless actions: show the Power object, hide it, or set the Closed animator
 * flag on PowerOpened.
 */
using UnityEngine;

public class Power_in_Hand : MonoBehaviour
{
    public GameObject Power;
    public GameObject PowerOpened;

    void Start()
    {

    }

    void Update()
    {

    }

    void PowerActive()
    {
        Power.SetActive(true);
    }

    void PowerUnActive()
    {
        Power.SetActive(false);
    }

    void PowerClose()
    {
        PowerOpened.GetComponent<Animator>().SetBool("Closed", true);
    }
}
