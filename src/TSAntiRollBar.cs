using UnityEngine;

//simple class to produce spring force to resist violent leaning movements on left/right axis, or higher pitch/roll resonance
public class TSAntiRollBar : MonoBehaviour 
{
    // public as hell vars
	public TSSimpleCar_Wheel LeftWheel;
	public TSSimpleCar_Wheel RightWheel;
    public float AntiRollStiffness = 6000f; // N/m

    // Called once per physics frame
	private void FixedUpdate()
	{
		// Force is proportional to the compression difference; equal compression gives zero, so
		// level travel is never resisted.
		float force = (LeftWheel.GetCompression() - RightWheel.GetCompression()) * AntiRollStiffness;
		LeftWheel.AddForce(force);
		// Opposite sign keeps the pair's net force zero.
		RightWheel.AddForce(-force);
    }
}
