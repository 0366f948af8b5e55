/*
 * Damages any object with a PlayerHealth that its particles hit, by KillPower, and logs a message
 * when particles hit objects tagged bounds, Mover or Flipper.
 */
using UnityEngine;

public class BloodBlev : MonoBehaviour
{
    /// <summary>
    /// Amount passed to PlayerHealth.TakeDamage on each particle collision.
    /// </summary>
    public int KillPower;
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    void OnParticleCollision(GameObject HitInfo)
    {
        PlayerHealth player = HitInfo.GetComponent<PlayerHealth>();
        if(HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
        {
            Debug.Log("Bi");
        }
        if (player != null)
        {
            player.TakeDamage(KillPower);
        }
    }

    void OnTriggerExit2D(Collider2D HitInfo)
    {
        PlayerHealth player = HitInfo.GetComponent<PlayerHealth>();
    }
}
