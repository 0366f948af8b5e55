/*
 * Deals KillPower damage to any Enemy_Universe that this object's particles hit. Objects tagged
 * bounds, Mover or Flipper are ignored.
 */
using UnityEngine;

public class SMOKE_KILL : MonoBehaviour
{
   public int KillPower;

    void Start()
    {
        
    }

    void Update()
    {
      
    }
   
void OnParticleCollision(GameObject HitInfo)
    {

        Enemy_Universe enemy = HitInfo.GetComponent<Enemy_Universe>();
     
        // The tag check comes before the damage, so an object with one of these tags takes no
        // damage even if it has an Enemy_Universe.
        if (
            HitInfo.CompareTag("bounds")||
            HitInfo.CompareTag("Mover")||
            HitInfo.CompareTag("Flipper"))
        {
            return;
        }

        if (enemy != null)
        {
              enemy.TakeDamage(KillPower);
        }
    }
    
}
