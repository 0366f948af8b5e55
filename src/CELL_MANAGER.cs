/*
 * Opens the cell scene. The virtual camera's field of view is set to 60 and then narrowed slowly
 * to 54, while two timed coroutines spawn Knocker objects with a knock sound. The second spawn
 * comes 0.2 seconds after the first, at 17.2 seconds, and also activates PlayerCHECK1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class CELL_MANAGER : MonoBehaviour
{
    public GameObject CAMERA;

    //COLLIDERS
    public GameObject Knocker;
    public GameObject PlayerCHECK1;
    public Transform KnockerPoint;
    public Transform KnockerPoint2_0;
    public Transform KnockerPoint2_1;

    CinemachineVirtualCamera CAM;
    private bool cameraINNER;

    [Header("Sounds")]
    public AudioSource KnockSound;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        CAM.m_Lens.FieldOfView = 60;

        StartCoroutine(Knock2_0());
        StartCoroutine(Knock2_1());
    }

    // Update is called once per frame
    void Update()
    {
        if(cameraINNER == false)
        {
            // The step is per frame. Going from 60 to 54 takes 300 frames, which is five seconds
            // at 60 frames per second.
            if(CAM.m_Lens.FieldOfView > 54f)
            {
                CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - 0.02f;
            }
        }
    }
    IEnumerator Knock()
    {
        yield return new WaitForSeconds(7);

        Instantiate(Knocker, KnockerPoint.position, KnockerPoint.rotation);
        KnockSound.Play();
    }

    IEnumerator Knock2_0()
    {
        yield return new WaitForSeconds(17);

        Instantiate(Knocker, KnockerPoint2_0.position, KnockerPoint2_0.rotation);
        KnockSound.Play();
    }

    IEnumerator Knock2_1()
    {
        yield return new WaitForSeconds(17.2f);

        Instantiate(Knocker, KnockerPoint2_1.position, KnockerPoint2_1.rotation);
        KnockSound.Play();

        PlayerCHECK1.SetActive(true);
    }
}
