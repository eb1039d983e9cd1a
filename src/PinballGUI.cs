/*
 * Draws an on-screen toggle and uses its state to switch the CandelaSSRR component under the
 * render camera on or off.
 */
using UnityEngine;

using App.Text;

public class PinballGUI : MonoBehaviour
{

	public Camera RenderCamera;
	CandelaSSRR SSR_PinballRender;
	
	bool SSR_Enabled = true;

	// Use this for initialization
	void Start ()
	{
      SSR_PinballRender = RenderCamera.GetComponentInChildren<CandelaSSRR>();		
	}
	
	void OnGUI ()
	{
		SSR_Enabled = GUI.Toggle(new Rect(10, 10, 100, 30), SSR_Enabled, StringTable.GetStringEntry64());
		
		// Reassigned on each OnGUI call, so the component follows the toggle.
		SSR_PinballRender.enabled = SSR_Enabled;
		
	}
}
