using UnityEngine;

/// <summary>
/// The spider that ParkManager spawns from its SPIDER_KLO prefab; Elevator_SERVICES moves it and
/// turns it with Flip.
/// </summary>
public class spider_klo : MonoBehaviour
{
    private bool FacingRight = true;

    public void Flip()
    {
        FacingRight = !FacingRight;
        // A 180 degree y rotation, like the other characters' Flip.
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
    }
}
