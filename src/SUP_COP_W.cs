/*
 * When a bullet-tagged collider enters its trigger, it turns on shooting for both the automatic
 * cop and the gunner cop. Nothing here turns it off.
 */
using UnityEngine;

public class SUP_COP_W : MonoBehaviour
{
   
public SUP_COP_AUTOMAT sUP_COP_AUTOMAT;
public SUP_COP_GUNER SUP_COP_GUNER;

   
    void Start()
    {
        
    }

    void Update()
    {
        
    }

     private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.CompareTag("bullet"))
        {
           sUP_COP_AUTOMAT.SHOOT=true;
           SUP_COP_GUNER.SHOOT=true;
        }
    }

}
