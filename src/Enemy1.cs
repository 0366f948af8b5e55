/*
 * Tracks an enemy's health: each hit plays the hurt sound, then either triggers the hit animation
 * or, once health reaches zero or below, clears the alive flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy1 : MonoBehaviour
{
    public int Health = 100;
    public Animator AnimatorEnemy;
    public bool BeenShooted;

    public bool CharacterisLiveB;

    [Header("Sounds")]
    public AudioSource HurtedSound;
    // Start is called before the first frame update
    void Start()
    {
        BeenShooted = false;
        CharacterisLiveB = true;
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void TakeDamage(int damage)
    {
        void Die()
        {
            CharacterisLiveB = false;
            HurtedSound.Play();
        }
        Health -= damage;
        HurtedSound.Play();
        // From 100, hits of 60 then 40 leave 40 then 0, so the second hit kills; a killing hit
        // plays the sound again inside Die.
        if (Health <= 0)
        {
            Die();
        }
        else
        {
           BeenShooted = true; 
           AnimatorEnemy.SetTrigger("beenShoot");        
        }
    }
}
