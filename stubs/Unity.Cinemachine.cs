// Stand-in for Cinemachine's position composer (Unity.Cinemachine), which can't be had here: it
// holds the damping that CameraManager eases and moves no camera.
using UnityEngine;

namespace Unity.Cinemachine
{
    public class CinemachinePositionComposer : MonoBehaviour
    {
        public Vector3 Damping;
    }
}
