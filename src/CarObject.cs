/*
 * Car-specific HObject that reports its mass, top forward speed and drive force to the scene's
 * settings sliders.
 */
using BRIDAVEX;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CarObject : HObject
{
    public GameObject BodyModel;

	void Start ()
    {
        base.Start();
	}
	
    public override void PushVehicleStats()
    {
        CarSettingsGUI[] FoundObjects = FindObjectsOfType(typeof(CarSettingsGUI)) as CarSettingsGUI[];
        for (int i = 0; i < FoundObjects.Length; i++)
        {
            // Each settings panel receives the same three values, read from this object's
            // Rigidbody and VehicleController.
            FoundObjects[i].SetSliderValues(GetComponent<Rigidbody>().mass, GetComponent<VehicleController>().maxSpeedForward, GetComponent<VehicleController>().maxDriveForce);
        }
    }
}
