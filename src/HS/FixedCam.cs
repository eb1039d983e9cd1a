using UnityEngine;

namespace HS
{
    // Holds its camera at one of the vehicle's fixed viewpoints.
    public class FixedCam : MonoBehaviour
    {
        public Transform target;

        void LateUpdate()
        {
            if (target)
            {
                transform.position = target.position;
                transform.rotation = target.rotation;
            }
        }
    }
}
