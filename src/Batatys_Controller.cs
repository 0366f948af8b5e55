/*
 * Three parameterless methods set the SELECTED, OPENED and INSERTED Animator flags, each setting
 * its own flag to true.
 */
using UnityEngine;

public class Batatys_Controller : MonoBehaviour
{
   void Start()
    {
         
    }

    void Update()
    {
        
    }

    void SELECTED()
    {
          GetComponent<Animator>().SetBool("SELECTED", true);
    }

    void OPENED()
    {
            GetComponent<Animator>().SetBool("OPENED", true);
    }

    void INSERTED()
    {
            GetComponent<Animator>().SetBool("INSERTED", true);
    }
}
