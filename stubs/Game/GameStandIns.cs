// Stand-ins for scripts of the game's asset packs that its own scripts name: the AI car (only its
// wheel colliders are read) and two camera behaviours that UIManager only switches on and off.
using UnityEngine;

public class SAICSmartAICar : MonoBehaviour
{
    [SerializeField]
    private WheelCollider[] wheelColliders;

    public WheelCollider[] GetWheelCollider()
    {
        return wheelColliders;
    }
}

public class CameraController : MonoBehaviour
{
}

public class CameraFollowRobber : MonoBehaviour
{
}
