/*
 * A damageable blob. TakeDamage lowers Health and, above zero, flashes the guard shader and emits
 * blood; at zero or below it plays the death animation. Update fades the flash back toward 0.
 */
using UnityEngine;

public class Blob_Slick_Basement : MonoBehaviour
{
    public int Health = 100;

    public float GuardAmount;
    public float blinkSpeed = 5f;

    public Material GuardMaterial;

    public ParticleSystem BloodHit;

    public bool BlobDie;

    [Header("Sounds")]
    public AudioSource DieSound;

    void Start()
    {
        
    }

    void Update()
    {
        // Lerp keeps a share of the flash each frame; at 60 fps with blinkSpeed 5, about 92%
        // remains after each frame.
        GuardAmount = Mathf.Lerp(GuardAmount, 0f, Time.deltaTime * blinkSpeed);
        GuardAmount = Mathf.Clamp(GuardAmount, 0f, 1f);
        GuardMaterial.SetFloat("_GuardAmount", GuardAmount);
    }

    public void TakeDamage (int damage)
    {
        Health -= damage;
        if (Health <= 0)
        {
            Die();
        }else 
        {
        GuardAmount++;
        BloodHit.Emit(100);
        }
    }

    void Die()
    {
        GuardAmount++;
        GetComponent<Animator>().SetBool("Dead", true);
        BlobDie = true;
    }

    void DieSoundFinc()
    {
        DieSound.Play();
    }

    void SelfDestroy()
    {
        Destroy(gameObject); 

    }
}
