// Stand-in for Unity Standard Assets' camera rigs: AutoCam follows its target at its move speed,
// LookatTarget keeps looking at its target, ProtectCameraFromWallClip has nothing to do here.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class AutoCam : MonoBehaviour
    {
        private Transform target;
        private float moveSpeed = 1;

        public void SetTarget(Transform newTransform)
        {
            target = newTransform;
        }

        public void setMoveSpeed(float speed)
        {
            moveSpeed = speed;
        }

        private void LateUpdate()
        {
            if (target)
            {
                transform.position = Vector3.MoveTowards(transform.position, target.position, moveSpeed * Time.deltaTime);
                transform.rotation = target.rotation;
            }
        }
    }

    public class LookatTarget : MonoBehaviour
    {
        private Transform target;

        public void SetTarget(Transform newTransform)
        {
            target = newTransform;
        }

        private void LateUpdate()
        {
            if (target)
                transform.LookAt(target.position);
        }
    }

    public class ProtectCameraFromWallClip : MonoBehaviour
    {
    }
}
