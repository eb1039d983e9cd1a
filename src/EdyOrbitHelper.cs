/*
 * Turns pointer drags on a UI element into two virtual input axes, but only while the main
 * camera's controller is in mouse-orbit mode. OnEnable registers or reuses the axes by name,
 * OnDrag stores one step per drag event, Update pushes that step to the axes and clears it, and
 * OnEndDrag zeroes them. PlayerCamera reads axes through the same two string entries.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.EventSystems;
using BRIDAVEX;
using App.Text;

// Attach this script on Editor helper GUI canvas buttons for easy camera operation
public class EdyOrbitHelper : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	// ##### PRIVATE FIELDS #####

	VehicleCameraController cc;

	CrossPlatformInputManager.VirtualAxis virtualMouseX;
	CrossPlatformInputManager.VirtualAxis virtualMouseY;

	float virtualMouseXValue;
	float virtualMouseYValue;

	float sensitivityMult = 1f;

	bool pushing;
	Vector2 pushingPos;

	// ############################################################################
	// ********** Unity events **********

	private void Start()
	{
		cc = Camera.main.GetComponent<VehicleCameraController>();

		// cancel if camera not found
		if (!cc)
		{
			Destroy(gameObject);
		}

		// Scales the fixed step to screen width: at 1920 pixels it is 1920 / 1280 * 0.5 = 0.75.
		sensitivityMult = Screen.width / 1280f * 0.5f;
	}

	private void OnEnable()
	{
		string horizontalAxisName = StringTable.GetStringEntry78();
		// Reusing an axis already registered under this name avoids registering a second axis with
		// the same name.
		if (!CrossPlatformInputManager.AxisExists(horizontalAxisName))
		{
			virtualMouseX = new CrossPlatformInputManager.VirtualAxis(horizontalAxisName);
			CrossPlatformInputManager.RegisterVirtualAxis(virtualMouseX);
		}
		else
		{
			virtualMouseX = CrossPlatformInputManager.VirtualAxisReference(horizontalAxisName);
		}

		string verticalAxisName = StringTable.GetStringEntry79();
		if (!CrossPlatformInputManager.AxisExists(verticalAxisName))
		{
			virtualMouseY = new CrossPlatformInputManager.VirtualAxis(verticalAxisName);
			CrossPlatformInputManager.RegisterVirtualAxis(virtualMouseY);
		}
		else
		{
			virtualMouseY = CrossPlatformInputManager.VirtualAxisReference(verticalAxisName);
		}
	}

	private void Update()
	{
		// Mouse position controller for editor control
		virtualMouseX.Update(virtualMouseXValue);
		virtualMouseY.Update(virtualMouseYValue);

		// Clearing after the push means each drag event moves the axes for a single frame only.
		virtualMouseXValue = virtualMouseYValue = 0f;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (cc.mode != VehicleCameraController.Mode.MouseOrbit) return;

		pushingPos = eventData.position;
		pushing = true;
	}


	public void OnDrag(PointerEventData eventData)
	{
		if (pushing)
		{
			// Only the sign of the movement is kept, so every drag event gives the same step size
			// whatever the pointer speed.
			virtualMouseXValue = Mathf.Sign(eventData.position.x - pushingPos.x) * sensitivityMult;
			virtualMouseYValue = Mathf.Sign(eventData.position.y - pushingPos.y) * sensitivityMult;

			pushingPos = eventData.position;
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		pushing = false;
		// reset controller, EndDrag seems to happen after Update call, virtual axis stuck when call update here
		virtualMouseX.Update(0);
		virtualMouseY.Update(0);
	}
}
