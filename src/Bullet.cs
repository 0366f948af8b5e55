/*
 * Moves a fired projectile along its own right axis, removes it after two seconds, and applies
 * fixed damage on trigger contact to the health scripts the hit collider carries. The trigger
 * handler looks up seven component types at once and ignores colliders tagged bounds, Mover or
 * Flipper. It then runs one block per type in a fixed order, and each block either damages and
 * destroys the bullet or destroys it on an untagged miss. Unity defers Destroy until the end of
 * the frame, so later blocks still run after an earlier one has called it, and every matching
 * component on the collider takes its damage.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector; Start writes its velocity once, and nothing here changes
    /// it afterwards.
    /// </summary>
    public Rigidbody2D rb;
    public float bulletspeed = 20f;
    private float startTime, DeadTime;

    void Start()
    {
        // transform.right follows the spawn rotation, so a bullet created with the fire point's
        // rotation travels along the aim line; for example, a z rotation of 90 with speed 20 gives
        // a velocity of (0, 20).
        rb.velocity = transform.right * bulletspeed;
        startTime = Time.time;
        // Time.time is scaled time, so a timeScale of zero also holds back expiry.
        DeadTime = startTime + 2;
    }

    void Update()
    {
        // A bullet that hits nothing is removed at DeadTime, two seconds after it was fired.
        if (Time.time > DeadTime)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D HitInfo) // столкновение пули с объектом
    {
        // All seven lookups happen before any tag check, and any of them may be null; a collider
        // can carry several of these components, and each one found is handled by its own block
        // below.
        Enemy1 addamage1 = HitInfo.GetComponent<Enemy1>(); // запускаем урон с этого скрипта
        Enemy2 addamage2 = HitInfo.GetComponent<Enemy2>(); // запускаем урон с этого скрипта

        Enemy_Universe addamage3 = HitInfo.GetComponent<Enemy_Universe>(); // запускаем урон с этого скрипта
        EnemyHead addamage4 = HitInfo.GetComponent<EnemyHead>(); // запускаем урон с этого скрипта

        Prisluga_is_ugla addamage5 = HitInfo.GetComponent<Prisluga_is_ugla>(); // запускаем урон с этого скрипта

        PlayerHealth addamage6 = HitInfo.GetComponent<PlayerHealth>(); // запускаем урон с этого скрипта

        Blob_Slick_Basement addamage7 = HitInfo.GetComponent<Blob_Slick_Basement>(); // запускаем урон с этого скрипта

        // Contact with these tags leaves the bullet flying and applies no damage to anything.
        if (HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
        {
            return;
        }
        //enemy1
        if (addamage1 != null)
        {
            // The first block decides most outcomes: a hit that is not Enemy1 is destroyed here,
            // unless tagged ENEMYCLONE.
            addamage1.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if (HitInfo.CompareTag("ENEMYCLONE") || HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
            {
                return;
            }
            Destroy(gameObject);
        }
        //PLAYER  
        if (addamage6 != null)
        {
            // The player takes 55 per hit. For a player collider without the ENEMYCLONE tag, the
            // first block has already queued Destroy, yet this call still runs in the same frame.
            addamage6.TakeDamage(55);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if (HitInfo.CompareTag("ENEMYCLONE") || HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
            {
                return;
            }
            Destroy(gameObject);
        }
        //enemy2
        if (addamage2 != null)
        {
            addamage2.TakeDamage(30);
            // Enemy2 also receives the impact position, read from the bullet's transform before
            // the bullet is removed.
            addamage2.bulletPoint = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if (HitInfo.CompareTag("ENEMYCLONE") || HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
            {
                return;
            }
            Destroy(gameObject);
        }
        //enemyheag
        if (addamage4 != null)
        {
            addamage4.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if (HitInfo.CompareTag("ENEMYCLONE") || HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
            {
                return;
            }
            Destroy(gameObject);
        }
        //prisluga uggla
        if (addamage5 != null)
        {
            addamage5.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if (HitInfo.CompareTag("ENEMYCLONE") || HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
            {
                return;
            }
            Destroy(gameObject);
        }

        //BLOB
        if (addamage7 != null)
        {
            // The blob takes 10 per hit, while the other enemy types handled here take 30.
            addamage7.TakeDamage(10);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if (HitInfo.CompareTag("ENEMYCLONE") || HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
            {
                return;
            }
            Destroy(gameObject);
        }


        //UNIVER
        if (addamage3 != null)
        {
            addamage3.TakeDamage(30);
            Destroy(gameObject);
            return;
        }
        // Reached only when the collider has no Enemy_Universe component. An ENEMYCLONE-tagged
        // collider returns here without any further Destroy, so a clone carrying none of the seven
        // components lets the bullet pass through.
        if (HitInfo.CompareTag("ENEMYCLONE") || HitInfo.CompareTag("bounds") || HitInfo.CompareTag("Mover") || HitInfo.CompareTag("Flipper"))
        {
            return;
        }
        Destroy(gameObject);
    }
}
