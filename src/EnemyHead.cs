/*
 * Uses the same hit-and-flash scheme as the guard body, through HeadMaterial's _HeadAmount.
 * Killing the head also sets Health to 100 on the PlayerHealth of the object named DUDE, which is
 * looked up once in Start.
 */
using UnityEngine;

public class EnemyHead : MonoBehaviour
{
    [Header("Sounds")]
    public AudioSource HeadSound;
    public AudioSource HeadDeathSound;

    public int Health = 100;
    public float blinkSpeed = 5f;

    public Animator AnimatorEnemy;
    public ParticleSystem BloodHit;

    public GameObject MainGuard;

    public bool guardisdead;

    public float HeadAmount;
    public Material HeadMaterial;

    GameObject PlayerToKil;


    void Start()
    {
        guardisdead = false;
        PlayerToKil = GameObject.Find("DUDE");
    }

    private void Update()
    {
        HeadAmount = Mathf.Lerp(HeadAmount, 0, Time.deltaTime * blinkSpeed);
        HeadAmount = Mathf.Clamp(HeadAmount, 0f, 1f);
        HeadMaterial.SetFloat("_HeadAmount", HeadAmount);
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
            BloodHit.Emit(45);
            HeadAmount++;
        }

        void Die()
        {
            HeadSound.Stop();
            HeadDeathSound.Play();
            AnimatorEnemy.SetBool("Death", true);
            // Death still raises HeadAmount, so the killing hit flashes too; the clamp in Update
            // keeps the value within 0 to 1 even after repeated increments.
            HeadAmount++;
            guardisdead = true;
            PlayerToKil.GetComponent<PlayerHealth>().Health = 100;
        }
    }
}
