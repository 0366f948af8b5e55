/*
 * Sets the animator's FIN flag, activates the whoosh, beat and scream objects, and swaps the intro
 * view for the front scream view; none of these methods is called inside the class.
 */
using UnityEngine;

public class SCREAM_MAN : MonoBehaviour
{
    public GameObject FRONT_SCREAM;
    public GameObject FRONT_INTRO;
    public GameObject WHOOO;
    public GameObject FrontSCREAM;
    public GameObject BEAT_SOUND;
    public GameObject METAL_BEAT_SOUND;

    bool Doit = true;
    
    void GoToFIN()
    {
        GetComponent<Animator>().SetBool("FIN",true);
    }

    void WhooSound()
    {
        WHOOO.SetActive(true);
    }

    void PreFIN()
    {
        FrontSCREAM.SetActive(true);
        BEAT_SOUND.SetActive(true);
        METAL_BEAT_SOUND.SetActive(true);
    }

    void FIN()
    {
        this.FRONT_SCREAM.SetActive(true);
        FRONT_INTRO.SetActive(false);
        
    }
}
