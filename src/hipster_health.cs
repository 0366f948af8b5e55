/*
 * Holds a health pool that TakeDamage lowers, playing the hurt sound on each hit. A hit that
 * leaves Health at zero or below clears CharacterisLiveB; any other hit sets BeenShooted.
 */
using UnityEngine;

public class hipster_health : MonoBehaviour
{
    public int Health;
    public Animator AnimatorEnemy;
    public bool BeenShooted;
    public bool CharacterisLiveB;

    
	[Header ("Sounds")]
	public AudioSource HurtedSound;


    void Start()
    {
        BeenShooted = false;
        CharacterisLiveB = true;
    }

    void Update()
    {
        
    }

    public void TakeDamage(int damage)
	{
		Health -= damage;

		HurtedSound.Play();

		if(Health <= 0)
		{
			Die();
		}else
		{
			BeenShooted = true;
		}
	}

	void Die()
	{
		CharacterisLiveB = false;
		// A lethal hit plays HurtedSound twice, once in TakeDamage and once here.
		HurtedSound.Play();
	}


}
