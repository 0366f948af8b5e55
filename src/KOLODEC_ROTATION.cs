/*
 * Plays a closing shot. On each physics step the body rotates and the virtual camera's field of
 * view shrinks from 60 toward 40, and crossing each threshold fires an event in turn. Below 52 a
 * caption shows for four seconds, and below 45 the background music starts fading. Below 40 the
 * rotation stops, TEXT appears and the violin clip plays once.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;

public class KOLODEC_ROTATION : MonoBehaviour
{
    public GameObject CAMERA;
    public GameObject TEXT;
    public GameObject Game_By_Text;
    private CinemachineVirtualCamera CAM;
    public Rigidbody2D rb;
    private bool Rotate = true;
    private bool PlaySkripka = true;
    private bool StopPlayBack_Music;
    private bool ShowTextBy = true;

    [Header("Sounds")]
    public AudioSource Back_Music;
    public AudioSource Skripka;
    public AudioClip SKRIPKA_CLIP;
    
    
    // Use this for initialization
    private void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        CAM.m_Lens.FieldOfView = 60;
    }

    private void FixedUpdate()
    {
        if (Rotate == true)
        {
            rb.transform.Rotate(new Vector3(0, 0, -0.07f));
        }

        if (CAM.m_Lens.FieldOfView > 40)
        {
            // At 0.023 per step, the drop from 60 to 52 takes about 348 steps and the drop to 40
            // about 870, roughly 17 seconds at a 0.02 s fixed step; the decrement stops once the
            // value is 40 or less.
            CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - 0.023f;
        }

        if (CAM.m_Lens.FieldOfView < 40)
        {
            Rotate = false;
            TEXT.SetActive(true);
            if (PlaySkripka == true)
            {
                Skripka.PlayOneShot(SKRIPKA_CLIP);
                PlaySkripka = false;
            }
        }

        if (CAM.m_Lens.FieldOfView < 45)
        {
            StopPlayBack_Music = true;
        }


        if (CAM.m_Lens.FieldOfView < 52 && ShowTextBy == true)
        {
            Game_By_Text.SetActive(true);
            StartCoroutine(Starter());
            ShowTextBy = false;
        }
        
        
        if (StopPlayBack_Music && Back_Music.volume > 0)
        {
            Back_Music.volume = Back_Music.volume - 0.07f * Time.deltaTime;
        }
    }

    private IEnumerator Starter()
    {
        yield return new WaitForSeconds(4f);
        Game_By_Text.SetActive(false);
    }

}
