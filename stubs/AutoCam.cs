// Stand-in for the standard assets' AutoCam rig: it keeps the rig on its target.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class AutoCam : MonoBehaviour
	{
		public Transform Target;

		public void Start()
		{
			LateUpdate();
		}

		void LateUpdate()
		{
			if (Target)
			{
				transform.position = Target.position;
				transform.rotation = Target.rotation;
			}
		}
	}
}
