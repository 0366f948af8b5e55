using UnityEngine;

public class HEAD_THOWER : MonoBehaviour
{
   
   public GameObject Head;
   public GameObject Turner;

   public AudioSource Head_Sound;

   private bool DoIt=true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Animation event that shows the thrown head.
    /// </summary>
    private void HeadAct()
    {
        Head.SetActive(true);
    }

    /// <summary>
    /// DoIt makes the head sound play only once, however many times the event fires.
    /// </summary>
    private void HeadSounder()
    {
        if(DoIt)
        {
            Head_Sound.Play();
            DoIt = false;
        }
        
    }
    
    /// <summary>
    /// Turns on the turner object and hides this sprite.
    /// </summary>
    private void Trower_TURNER()
    {
        Turner.SetActive(true);
        GetComponent<Renderer>().enabled = false;
    }
}
