/*
 * Sets intriduction.readyStedy when a collider named CAR_Stop_Point enters; DARK makes only the
 * first entry count.
 */
using UnityEngine;

public class disco_car_checker : MonoBehaviour
{
    bool DARK;
    public intriduction intriduction;
    void Start()
    {
        
       
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.name  == "CAR_Stop_Point" && !DARK) {intriduction.readyStedy = true; DARK = true;}
    }
}
