/*
 * LetsHiter sets the Hit flag on DeathDUDE's Animator.
 */
using UnityEngine;

public class BOBBY_TEXT : MonoBehaviour
{
    public GameObject DeathDUDE;

    void Start()
    {
         
         
    }

    void Update()
    {
         
    }

    void LetsHiter()
    {
          DeathDUDE.GetComponent<Animator>().SetBool("Hit", true);
    }
}
