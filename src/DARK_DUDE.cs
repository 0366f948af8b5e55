using UnityEngine;
using Cinemachine;
using UnityEngine.U2D;
using UnityEngine.Rendering.Universal;

public class DARK_DUDE : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject NEXT_SCENE;
    public GameObject CURRENT_SCENE;
    public GameObject DAVIS;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Activate the next scene and move the camera before destroying the current one, which may
    /// hold this object.
    /// </summary>
    void ApplyNextScene()
    {
        NEXT_SCENE.SetActive(true);
        CAM.Follow = DAVIS.transform;
        Destroy(CURRENT_SCENE);
    }
}
