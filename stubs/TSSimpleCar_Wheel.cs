// Stand-in for the traffic system package's wheel: the physics (here the host) sets its compression,
// and it sums the forces added in this physics step.
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour
{
	public float compression;
	public float force;

	public float GetCompression() { return compression; }

	public void AddForce(float f) { force += f; }
}
