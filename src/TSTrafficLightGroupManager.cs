/*
 * Unity component holding two public float settings, defaulting to 25 and 5.
 */
using UnityEngine;

public class TSTrafficLightGroupManager : MonoBehaviour
{
	public float MaxDetectionDistance = 25f;

	public float YellowPhaseSeconds = 5f;
}
