/*
 * Slowly rotates this object and zooms the Cinemachine camera in by lowering its field of view
 * 0.06 per frame. When the view reaches 50, a coroutine waits half a second, resets it to 116,
 * starts Head_Thrower's throw animation and deactivates ME.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Cinemachine;
using UnityEngine;


public class BLOOD_CORRIDOR_CAM : MonoBehaviour
{
    public GameObject ME;

     public GameObject CAMERA;

     public GameObject Head_Thrower;

     CinemachineVirtualCamera CAM;

     bool ZOOM = true;

    void Start()
    {
     CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

    }

    void Update()
    {
       transform.GetComponent<Rigidbody2D>().transform.Rotate(new Vector3(0, 0, -0.01f));
       
       if (CAM.m_Lens.FieldOfView > 50f && ZOOM) 
        {
        CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - (0.06f);
        }

        if (CAM.m_Lens.FieldOfView <= 50f && ZOOM)
        {
            // Cleared so neither check runs again and the coroutine starts only once.
            ZOOM = false;
            StartCoroutine(CanMoveSlow());
        }
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.5f);
        CAM.m_Lens.FieldOfView = 116f;
        Head_Thrower.GetComponent<Animator>().SetBool("trow", true);
        ME.SetActive(false);
    }
    
}
