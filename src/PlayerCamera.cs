/*
 * Orbits this transform around Target from two input axes and zooms with a third, easing rotation
 * and distance toward clamped targets each LateUpdate.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using App.Text;


public class PlayerCamera : MonoBehaviour 
{
	// This is a very basic third-person chase camera

	public Transform Target;

	private float x = 0.0f;
	private float y = 0.0f;
	private float currentDistance;

	public float TargetDistance = 10.0f; 

	[Space(5)]
	public float HorizontalSensitivity = 5f;
	public float VerticalSensitivity = 2.5f;
	public float ZoomSensitivity = 10f;

	[Space(5)]
	public float MinPitch = -20f;
	public float MaxPitch = 80f;
	public float MinDistance = 5f;
	public float MaxDistance = 50f;

	[Space(5)]
	public float RotationSmoothing = 4f;
	public float ZoomSmoothing = 4f;



	void Start () 
	{
		// Only the LookAt rotation carries on, as the slerp's starting point; the first LateUpdate
		// overwrites this position.
		transform.position = Target.position - transform.forward * 5f + Vector3.up * 3f;
		transform.LookAt(Target);
	}
	
	void LateUpdate ()
	{
		// mouse/gamepad control
		x += CrossPlatformInputManager.GetAxis(StringTable.GetStringEntry78()) * HorizontalSensitivity;
		y -= CrossPlatformInputManager.GetAxis(StringTable.GetStringEntry79()) * VerticalSensitivity;

		// scroll/shoulder buttons control to zoom
		TargetDistance -= Input.GetAxis(StringTable.GetStringEntry80()) * ZoomSensitivity;


		y = Mathf.Clamp(y, MinPitch, MaxPitch);
		TargetDistance = Mathf.Clamp(TargetDistance, MinDistance, MaxDistance);

		// currentDistance starts at 0, so the camera eases outward: with ZoomSmoothing 4 and
		// deltaTime 0.02 the first frame reaches 0.08 * 10 = 0.8.
		currentDistance = Mathf.Lerp(currentDistance, TargetDistance, ZoomSmoothing * Time.deltaTime);

		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(y, x, 0), Time.deltaTime * RotationSmoothing);
		// The local -z offset keeps the camera behind Target along its smoothed view direction.
		transform.position = Target.position + transform.rotation * new Vector3(0.0f, 0.0f, -currentDistance);

	}

}
