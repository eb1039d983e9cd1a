using UnityEngine;
using UnityEngine.UI;

public class CarSettingsGUI : ScriptGUI
{
    public Slider MassSlider;                             // Link to Slider(Weight Tuning)
    /// <summary>
    /// Slider values are fractions of these maxima; with the default limits, 1500 mass shows 0.5
    /// and 60 top speed shows 0.5.
    /// </summary>
    public float MaxMass = 3000;                          // Max Weight
    public Slider SpeedSlider;                            // Link to Slider(Maximum Speed Tuning)
    public float MaxSpeed = 120;                          // Max Speed
    public Slider ForceSlider;                            // Link to Slider(Drive Force Tuning)
    public float MaxDriveForce = 13000;                   // Max Drive Force

    //-------------------------------------------
    public void SetSliderValues(float vWeight, float vMaxspeed, float vForce)
    {
        // Weight Slider
        if (MassSlider) MassSlider.value = vWeight / MaxMass;

        // Max Speed Slider
        if (SpeedSlider) SpeedSlider.value = vMaxspeed / MaxSpeed;

        // Drive Force Slider
        if (ForceSlider) ForceSlider.value = vForce / MaxDriveForce;
    }

    //-------------------------------------------
    public void Start()
    {
        Refresh();
    }

    //-------------------------------------------
    public override void Refresh()
    {
        // Takes whichever HObject it finds first, so it expects a single car in the scene.
        HObject car = FindObjectOfType(typeof(HObject)) as HObject;
        car.PushVehicleStats();
    }
}
