// Stand-in for the vehicle package behind the namespace BRIDAVEX: the settings that src reads.
using UnityEngine;

namespace BRIDAVEX
{
	public class VehicleController : MonoBehaviour
	{
		public float maxSpeedForward;
		public float maxDriveForce;
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public enum Mode { Fixed, MouseOrbit }

		public Mode mode;
	}

	public class VehicleViewConfig : MonoBehaviour
	{
		public Transform[] fixedpositions = new Transform[0];
	}
}
