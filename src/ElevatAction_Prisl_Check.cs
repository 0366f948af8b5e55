/*
 * Latches Prisl_Here to true once an ENEMY-tagged collider enters; nothing here clears it.
 */
using UnityEngine;

public class ElevatAction_Prisl_Check : MonoBehaviour
{
    public bool Prisl_Here;
    private void OnTriggerEnter2D(Collider2D Info) 
    {
        if(Info.CompareTag("ENEMY")) 
        {
            Prisl_Here = true;
        }
    }
}
