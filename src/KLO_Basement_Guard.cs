/*
 * Drives a guard body through a fall-and-rise sequence and gates the two basement dialogs. It
 * starts as a dynamic body with three particle effects running. Once Blob_Slick reports BlobDie,
 * the Fall animation is set and Stop_Fall is switched off, on every frame that follows. Touching
 * the collider named KLO_Guard_Stop_Fall freezes the body as static. When the first talk's EndTalk
 * turns true, the talk zone is hidden and the second talk is unlocked, once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class KLO_Basement_Guard : MonoBehaviour
{
    public ParticleSystem Sparkles;
    public ParticleSystem WhiteBlood;
    public ParticleSystem Muhy;
    public GameObject RED_LIGHT;

    public Blob_Slick_Basement Blob_Slick;
    public GameObject Stop_Fall;
    public GameObject Bone10;

    public KLO_Dasement_Talk gTalk1;
    public KLO_Basement_Talk_2 gTalk2;

    public GameObject TalkZone;
    private bool FacingRight = true;
    private bool one;

    // Use this for initialization
    private void Start()
    {
       
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        
        Sparkles.Play();
        Muhy.Play();
        WhiteBlood.Play();
    }

    // Update is called once per frame
    private void Update()
    {
        if (Blob_Slick.BlobDie)
        {
            GetComponent<Animator>().SetBool("Fall", true);
            Stop_Fall.SetActive(false);
        }
        
        // Clearing gTalk2.EndTalk unlocks KLO_Basement_Talk_2, which starts with EndTalk true and
        // only opens its dialog while it is false; the one flag keeps this block from running
        // again.
        if (gTalk1.EndTalk && !one)
        {
            TalkZone.SetActive(false);
            gTalk2.EndTalk = false;
            one = true; 
        }
    }
    
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "KLO_Guard_Stop_Fall")
        {
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
    }

    private void Down()
    {
        GetComponent<Animator>().SetBool("Down", true);
        RED_LIGHT.SetActive(true);
    }
    
    private void DynamicState()
    {
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }

    private void StaticState()
    {
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        
        Bone10.GetComponent<PolygonCollider2D>().enabled = false;
        GetComponent<Animator>().SetBool("Up", true);
        TalkZone.SetActive(true);
    }

    private void Flip()
    {
        FacingRight = !FacingRight;
        // Facing is done by a 180 degree y rotation, like the other characters' Flip.
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
    }
}
