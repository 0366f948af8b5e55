// Stand-in for the Cinemachine package's virtual camera: what it follows and looks at, and its lens.
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float FieldOfView;
        public float OrthographicSize;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform m_Follow;
        public Transform m_LookAt;
        public LensSettings m_Lens = new LensSettings { FieldOfView = 60f, OrthographicSize = 5f };

        public Transform Follow { get => m_Follow; set => m_Follow = value; }
        public Transform LookAt { get => m_LookAt; set => m_LookAt = value; }
    }
}
