/*
 * Keeps an enemy's health and a hurt flash. TakeDamage subtracts the damage, plays the hurt sound,
 * and either raises PlayerAmount or marks the character dead. Update eases PlayerAmount back
 * toward 0 and writes it to two material properties.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy_Universe : MonoBehaviour
{
    public int Health;

    public bool CharacterisLiveB;
    public float blinkSpeed = 5f;
    public float PlayerAmount;
    public Material PlayerMaterial;
    [Header ("Sounds")]
    public AudioSource HurtedSound;
    void Start()
    {
       
        CharacterisLiveB = true;
    }

    // Update is called once per frame

    void Update()
    {
        // With blinkSpeed 5 at 60 fps, each frame keeps about 92% of the value, so a flash of 1
        // falls to about 0.25 after 16 frames.
        PlayerAmount = Mathf.Lerp(PlayerAmount,0,Time.deltaTime * blinkSpeed);
        PlayerAmount = Mathf.Clamp(PlayerAmount,0,1);
        PlayerMaterial.SetFloat("_PlayerAmount",PlayerAmount);
        PlayerMaterial.SetFloat("_GuardAmount",PlayerAmount);
    }

    public void TakeDamage(int damage)
    {
        Health -= damage;
        HurtedSound.Play();
        // Die only sets a flag and raises the flash; later hits still lower Health and play the
        // sound.
        if(Health <= 0)
        {
            Die();
        }
        else
        {
            PlayerAmount++;
        }
        
    }
    void Die()
    {
       CharacterisLiveB =false;
       PlayerAmount++;
    }
}
