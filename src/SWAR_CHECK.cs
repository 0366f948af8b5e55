/*
 * Activates ACTIVATING_OBJ the first time a Mover-tagged collider enters its trigger. playerishere
 * then stays true, so later entries do nothing.
 */
using UnityEngine;

public class SWAR_CHECK : MonoBehaviour
{
   
public GameObject ACTIVATING_OBJ;
public bool playerishere;
  

    void Start()
    {
        
    }

    void Update()
    {
        
    }

     private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.CompareTag("Mover"))
        {
            if(!playerishere)
            {
                ACTIVATING_OBJ.SetActive(true); 
            }
            playerishere=true;          
        }
    }

}
