/*
 * Tracks a guard's health and a hit flash. Each TakeDamage lowers Health, emits blood and raises
 * GuardAmount, which Update eases back toward 0 and passes to GuardMaterial's _GuardAmount. At 0
 * health or less, the local Die plays the death animation and sound instead.
 */
using UnityEngine;

public class Enemy2 : MonoBehaviour
{
    [Header("Sounds")]
    public AudioSource GUARDSound;
    public AudioSource GUARDDeathSound;

    public int Health = 100;
    public float blinkSpeed = 5f;

    public Animator AnimatorEnemy;
    public ParticleSystem BloodHit;

    public Vector3 bulletPoint;

    public GameObject MainGuard;

    public bool guardisdead;

    public float GuardAmount;
    public Material GuardMaterial;

    void Start()
    {
        guardisdead = false;
        bulletPoint = BloodHit.transform.position;
    }

    private void Update()
    {
        // The Lerp toward 0 removes a fraction deltaTime*blinkSpeed on each frame, about 8% at 60
        // fps, so a flash of 1 falls below 0.1 in roughly half a second.
        GuardAmount = Mathf.Lerp(GuardAmount, 0, Time.deltaTime * blinkSpeed);
        GuardAmount = Mathf.Clamp(GuardAmount, 0f, 1f);
        GuardMaterial.SetFloat("_GuardAmount", GuardAmount);
    }

    public void TakeDamage(int damage)
    {
        Health -= damage;

        if (Health <= 0)
        {
            Die();
        }
        else
        {
            BloodHit.transform.position = new Vector3(MainGuard.transform.position.x, BloodHit.transform.position.y, BloodHit.transform.position.z);
            BloodHit.Emit(45);
            GuardAmount++;
        }

        void Die()
        {
            GUARDSound.Stop();
            GUARDDeathSound.Play();
            GuardAmount++;
            AnimatorEnemy.SetBool("Jump", false);
            AnimatorEnemy.SetBool("Dead", true);
            guardisdead = true;
            GetComponent<PolygonCollider2D>().enabled = false;
        }
    }
}
