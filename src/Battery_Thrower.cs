/*
 * batteryHave shows the battery; 1.5 seconds later it swaps in the pushing pose and the fixed
 * panel, hiding the old panel and the throwing object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Battery_Thrower : MonoBehaviour
{

    bool DOit = true;

    public GameObject Battery;

    public GameObject UP_AND_PUSH_2;

    public GameObject Light_Panel;

    public GameObject Battary_THROW;

    public GameObject PANEL;

    public GameObject FIXED_PANEL;

    
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void batteryHave()
    {
         Battery.SetActive(true);
         StartCoroutine(CanMoveSlow());
    }

    IEnumerator CanMoveSlow()
    {
         
          yield return new WaitForSeconds(1.5f);
          // Guards against repeated batteryHave calls, each of which starts its own coroutine, so
          // the swap happens once.
          if (DOit)
          {
              UP_AND_PUSH_2.SetActive(true);
              PANEL.SetActive(false);
              FIXED_PANEL.SetActive(true);
              Battary_THROW.SetActive(false);
              DOit = false;
          }
    }
}
