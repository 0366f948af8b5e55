/*
 * Drives a player projectile. Start launches it along its local right axis at bulletspeed and sets
 * a two-second lifetime, and Update destroys it once that lifetime passes. OnTriggerEnter2D
 * damages whichever enemy-type components the hit collider carries. Colliders tagged bounds, Mover
 * or Flipper are ignored outright. Unity defers Destroy to the end of the frame, so the method
 * keeps running after each Destroy call and every block below is still evaluated for the same hit.
 */
using UnityEngine;

public class bullet_hero : MonoBehaviour
{
    /// <summary>
    /// Speed in units per second; Start scales the unit right vector by it.
    /// </summary>
    public float bulletspeed = 20f;
    public Rigidbody2D rb;
    float startTime;
    float DeadTime;
    void Start ()
    {
        // transform.right follows the spawn rotation, so a bullet spawned rotated 180 degrees
        // around z moves at (-20, 0) with the default speed.
        rb.velocity = transform.right * bulletspeed;
        startTime = Time.time;
        // DeadTime is 2 seconds after spawn; Update removes a bullet that is still flying then.
        DeadTime = startTime + 2f;
    }

    void Update()
    {
        if (Time.time > DeadTime)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D HitInfo)
    {
        // All seven lookups run before any tag test; each is null when the collider lacks that
        // component, and only non-null ones lead to damage below.
        Enemy1 enemy = HitInfo.GetComponent<Enemy1>();
        Enemy2 enemy2 = HitInfo.GetComponent<Enemy2>();
        Enemy_Universe enemy_universe = HitInfo.GetComponent<Enemy_Universe>();
        EnemyHead enemyhead = HitInfo.GetComponent<EnemyHead>(); 

        Prisluga_is_ugla stone = HitInfo.GetComponent<Prisluga_is_ugla>();
        hipster_health hipster = HitInfo.GetComponent<hipster_health>();

        Blob_Slick_Basement BlobSlick = HitInfo.GetComponent<Blob_Slick_Basement>();

        // These trigger volumes neither stop nor damage anything, and the bullet keeps its
        // velocity through them.
        if (HitInfo.CompareTag("bounds"))
        {return;}
        if (HitInfo.CompareTag("Mover"))
        {return;}
        if (HitInfo.CompareTag("Flipper"))
        {return;}


        if (enemy != null)
        {
            enemy.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            // A clone without Enemy1 skips this branch and goes on to the next checks, and a
            // bullet passes through other bullets.
            if(HitInfo.CompareTag("ENEMYCLONE")){return;}
            if(HitInfo.CompareTag("bounds")){return;}
            if(HitInfo.CompareTag("Mover")){return;}
            if(HitInfo.CompareTag("Flipper")){return;}
                if(HitInfo.CompareTag("bullet")){return;}
            Destroy(gameObject);
        }

        // Still reached after the block above called Destroy, because destruction waits for the
        // frame end; an untagged collider with Enemy2 but no Enemy1 gets Destroy from the previous
        // fallback and still takes 30 damage here.
        if(enemy2 != null)
        {
            enemy2.TakeDamage(30);
            // Hands the enemy the bullet's world position at the moment of contact through its
            // bulletPoint field.
            enemy2.bulletPoint = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if(HitInfo.CompareTag("ENEMYCLONE")){return;}
            if(HitInfo.CompareTag("bounds")){return;}
            if(HitInfo.CompareTag("Mover")){return;}
            if(HitInfo.CompareTag("Flipper")){return;}
                if(HitInfo.CompareTag("bullet")){return;}
            Destroy(gameObject);
        }

        if(enemyhead != null)
        {
            enemyhead.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
            if(HitInfo.CompareTag("ENEMYCLONE")){return;}
            if(HitInfo.CompareTag("bounds")){return;}
            if(HitInfo.CompareTag("Mover")){return;}
            if(HitInfo.CompareTag("Flipper")){return;}
             if(HitInfo.CompareTag("bullet")){return;}
            Destroy(gameObject);
        }


        if (hipster != null)
        {
            hipster.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
             if(HitInfo.CompareTag("ENEMYCLONE")){return;}
             if(HitInfo.CompareTag("bounds")){return;}
             if(HitInfo.CompareTag("Mover")){return;}
             if(HitInfo.CompareTag("Flipper")){return;}
             if(HitInfo.CompareTag("bullet")){return;}
            Destroy(gameObject);
        }

        if (stone != null)
        {
            stone.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
             if(HitInfo.CompareTag("ENEMYCLONE")){return;}
             if(HitInfo.CompareTag("bounds")){return;}
             if(HitInfo.CompareTag("Mover")){return;}
             if(HitInfo.CompareTag("Flipper")){return;}
            if(HitInfo.CompareTag("bullet")){return;}
            Destroy(gameObject);
        }

        if (BlobSlick != null)
        {
            // This type takes 10 per hit against 30 for every other type, so 30 health here needs
            // three bullets instead of one.
            BlobSlick.TakeDamage(10);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
             if(HitInfo.CompareTag("ENEMYCLONE")){return;}
             if(HitInfo.CompareTag("bounds")){return;}
             if(HitInfo.CompareTag("Mover")){return;}
             if(HitInfo.CompareTag("Flipper")){return;}
             if(HitInfo.CompareTag("bullet")){return;}
            Destroy(gameObject);
        }


        if (enemy_universe != null)
        {
            enemy_universe.TakeDamage(30);
            Destroy(gameObject);
        }
        else if (!HitInfo.CompareTag("ENEMYCLONE"))
        {
             if(HitInfo.CompareTag("ENEMYCLONE")){return;}
             if(HitInfo.CompareTag("bounds")){return;}
             if(HitInfo.CompareTag("Mover")){return;}
             if(HitInfo.CompareTag("Flipper")){return;}
             if(HitInfo.CompareTag("bullet")){return;}
            Destroy(gameObject);
        }
    }
}
