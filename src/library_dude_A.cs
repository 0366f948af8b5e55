using UnityEngine;

public class library_dude_A : MonoBehaviour
{

    public BEGIN_OF_HELL bEGIN_OF;

    [Header ("HORRORSOUND")]
    public AudioSource SLASHER;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Only the first BloodRope contact counts; later ones find the dead flag already set.
        if(TalkInfo.CompareTag("BloodRope") && !GetComponent<Animator>().GetBool("dead")){SLASHER.Play(); GetComponent<Animator>().SetBool("dead", true); StartCoroutine(Disapear());}
        
    }

    System.Collections.IEnumerator Disapear()
    {
    yield return new WaitForSeconds(3f);
    // The box collider is disabled only after the delay, so it still catches triggers during the
    // death animation.
    bEGIN_OF.LetsGoBack = true;
    GetComponent<BoxCollider2D>().enabled = false;
    }


}
