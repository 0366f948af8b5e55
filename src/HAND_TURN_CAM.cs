using UnityEngine;

public class HAND_TURN_CAM : MonoBehaviour
{
    public GameObject Cam;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Animation event that turns on the camera object.
    /// </summary>
    private void TurnOnCam()
    {
        Cam.SetActive(true);
    }
}
