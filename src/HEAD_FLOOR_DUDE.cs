using UnityEngine;

public class HEAD_FLOOR_DUDE : MonoBehaviour
{
    public ParticleSystem KLO;
    public AudioSource Head_Bang;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Animation event: emits 10 blood particles in one burst with the head bang sound.
    /// </summary>
    private void KLO_BLOOD()
    {
        KLO.Emit(10);
        Head_Bang.Play();
    }
}
