using UnityEngine;

/// <summary>
/// Both methods are reached by name, such as from animation events.
/// </summary>
public class KLO : MonoBehaviour
{
    public  Rigidbody2D rb;
    public GameObject Bone;
    public ParticleSystem RED_BLOOD;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void takeaway()
    {
        // Pushes the body at 5 units per second along its facing direction.
        rb.velocity = transform.right * 5f;
    }

    void GrabHim()
    {
        Bone.GetComponent<BoxCollider2D>().enabled = true;
        RED_BLOOD.Play();

    }
}
