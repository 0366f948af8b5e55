using UnityEngine;

public class GUEST_EYE : MonoBehaviour
{
    public GameObject WALKER_FALLER;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Animation event: starts the faller's fall, then removes this object, so it can fire only
    /// once.
    /// </summary>
    private void FALL()
    {
        WALKER_FALLER.GetComponent<Animator>().SetBool("FALL", true);
        Destroy(gameObject);
    }
}
