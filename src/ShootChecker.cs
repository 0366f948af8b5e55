/*
 * Plays a smash sound and bursts three particle systems the first time an object named
 * Bullet(Clone) enters this trigger.
 */
using UnityEngine;

public class ShootChecker : MonoBehaviour
{
    public ParticleSystem Partic1;
    public ParticleSystem Partic2;
    public ParticleSystem Partic3;
    public bool Breacked;

    [Header("Sounds")]
    public AudioSource Smash;


    // Start is called before the first frame update
    void Start()
    {
        Breacked = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D HitInfo)
    {
        Debug.Log(HitInfo.name);
        // Bullets are matched by name; Instantiate names a copy of a prefab called Bullet this
        // way.
        if (HitInfo.name == "Bullet(Clone)")
        {
           
            if (Breacked == false)
            {
                Smash.Play();
                Partic1.Emit(25);
                Partic2.Emit(35);
                Partic3.Emit(20);
            }
          
            // Breacked is set on every bullet hit, but only the first hit plays the effects.
            Breacked = true;
        }
    }
}
