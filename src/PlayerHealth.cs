/*
 * Tracks the player's health and a hurt flash. TakeDamage lowers Health, then either calls Die
 * once or plays the hurt trigger and sound. Each hit adds 1 to PlayerAmount, which Update eases
 * back toward 0 and writes to the material's _PlayerAmount.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public Animator AnimatorEnemy;
    public bool BeenShooted;
    public bool CharacterisLiveB;
    public PlayerMovement Player;
    public bool HIDDEN;
    public int Health = 100;
    public float PlayerAmount;
    public Material PlayerMaterial;
    [Header("Sounds")]
    public AudioSource HurtedSound;
    public float blinkSpeed = 5f;

    void Start()
    {
        HIDDEN = Player.isHidding;
        BeenShooted = false;
        CharacterisLiveB = true;
    }

    void Update()
    {
        // Eases toward 0 every frame. For example, a value of 1 with blinkSpeed 5 and deltaTime
        // 0.02 becomes 0.9 on the next frame.
        PlayerAmount = Mathf.Lerp(PlayerAmount, 0f, Time.deltaTime * blinkSpeed);
        PlayerAmount = Mathf.Clamp(PlayerAmount, 0f, 1f);
        PlayerMaterial.SetFloat("_PlayerAmount", PlayerAmount);
        HIDDEN = Player.isHidding;
    }

    void Die()
    {
        Player.isHidding = false;
        AnimatorEnemy.SetBool("isHidding", false);
        AnimatorEnemy.SetBool("Death_Pistol", true);
        CharacterisLiveB = false;
        PlayerAmount++;
        HurtedSound.Play();

    }

    public void TakeDamage(int damage)
    {
        // The non-short-circuit | evaluates both sides. Damage is skipped only when the player is
        // both moving through doors and hidden.
        if (Player.MovinginDoors == false | Player.isHidding == false)
        {
            Health -= damage;
        }

        // The isDead check lets Die run at most once per death. A hit at or below 0 health after
        // death does nothing here.
        if (Health <= 0 & Player.isDead == false )
        {
            Die();

        }
        else if (Health > 0)
        {
            BeenShooted = true;
            AnimatorEnemy.SetTrigger("beenShoot");
            PlayerAmount++;
            HurtedSound.Play();
        }

    }

}
