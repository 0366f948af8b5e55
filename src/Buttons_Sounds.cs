using UnityEngine;
using UnityEngine.UI;

public class Buttons_Sounds : MonoBehaviour
{

     public AudioSource ButtonSound;

     public AudioClip ClickSound;

     public AudioClip HoverSound;

public void PlayClickSound() 
{
    // PlayOneShot lets several click and hover sounds overlap on the same source.
    ButtonSound.PlayOneShot(ClickSound);
}

public void PlayHoverSound() 
{
    ButtonSound.PlayOneShot(HoverSound);
}
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
