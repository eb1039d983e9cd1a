/*
 * Picks the vehicle the cameras work with and switches between a follow camera and fixed
 * viewpoints. Start fills Vehicles from tagged scene objects when none are assigned, selects the
 * entry at index i, enables AutoCam aimed at that vehicle and disables FixedCam. Each press of the
 * configured button in Update then steps through the current vehicle's VehicleViewConfig
 * positions.
 */
using HS;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using BRIDAVEX;
using UnityStandardAssets.Cameras;
using UnityEngine.SceneManagement;
using LitJson;
using App.Text;


public class VehicleManage : MonoBehaviour
{
    public HObject[] Vehicles = new HObject[] { };
    int i = 0;
    public HObject CurrentVehicle;

    AutoCam autocam;
    FixedCam fixedcam;
    int fixedcamposiiton = 0;
    // Use this for initialization
    void Start()
    {
        if (Vehicles.Length == 0)
        {
            // The tag comes from StringTable; a tagged object without an HObject component leaves
            // a null entry.
            GameObject[] _objs = GameObject.FindGameObjectsWithTag(StringTable.GetStringEntry101());

            Vehicles = new HObject[_objs.Length];

            for (int a = 0; a < Vehicles.Length; a++)
            {
                Vehicles[a] = _objs[a].GetComponent<HObject>();

            }
        }
        // Selected before the cameras are looked up, so CurrentVehicle is already set when the
        // follow target is assigned below.
        changevehicle(i);
        autocam = FindObjectOfType<AutoCam>();
        fixedcam = FindObjectOfType<FixedCam>();
        if (autocam)
        {
            autocam.gameObject.SetActive(true);
        }

        if (fixedcam)
        {
            fixedcam.gameObject.SetActive(false);
        }

        if (autocam != null)
        {
            if (CurrentVehicle)
            {
                BRIDAVEX.VehicleViewConfig _vvc = CurrentVehicle.GetComponent<VehicleViewConfig>();
                if (_vvc != null)
                {
                    autocam.Target = CurrentVehicle.transform;
                }
                else
                {
                    autocam.Target = CurrentVehicle.transform;
                }

                autocam.Start();
            }
        }     
        
    }

    /// <summary>
    /// changevehicle
    /// </summary>
    /// <param name="_i"></param>
    void changevehicle(int _i)
    {
        // The vehicle being left gets brake and engine scale 1 and steer scale 0 before
        // CurrentVehicle changes.
        if (CurrentVehicle != null)
        {
            CurrentVehicle.BrakeScale = 1f;
            CurrentVehicle.EngineScale = 1f;
            CurrentVehicle.SteerScale = 0f;
        }

        // An index outside Vehicles leaves CurrentVehicle unchanged, so with an empty array it
        // keeps whatever was assigned in the inspector.
        if (_i < Vehicles.Length && _i>=0)
        {
            CurrentVehicle = Vehicles[_i];
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CrossPlatformInputManager.GetButtonDown(StringTable.GetStringEntry201()))
        {

            // 0 is the follow camera; n selects fixedpositions[n - 1]. With 2 positions presses
            // cycle 1, 2, 0, 1.
            // Without a vehicle, a view config or a fixed camera there are no viewpoints, so the
            // follow camera stays.
            fixedcamposiiton++;
            // Read on every press so it matches the current vehicle; with no vehicle it is null
            // and only the follow camera can be reached.
            VehicleViewConfig _vvc = CurrentVehicle ? CurrentVehicle.GetComponent<VehicleViewConfig>() : null;

            // Runs at most twice: an out-of-range index resets to 0 and the next pass enables the
            // follow camera.
            while (true)
            {
                if (fixedcamposiiton == 0)
                {
                    if (autocam)
                    {
                        autocam.gameObject.SetActive(true);
                    }
                    if (fixedcam)
                    {
                        fixedcam.gameObject.SetActive(false);
                    }
                    break;
                }
                if (fixedcam && _vvc != null && fixedcamposiiton - 1 < _vvc.fixedpositions.Length)
                {
                    if (autocam)
                    {
                        autocam.gameObject.SetActive(false);
                    }
                    fixedcam.gameObject.SetActive(true);

                    // fixedcamposiiton - 1 because index 0 is reserved for the follow camera.
                    fixedcam.target = _vvc.fixedpositions[fixedcamposiiton - 1];
                    break;
                }
                else
                {
                    fixedcamposiiton = 0;
                }
            }

        }
    }

}
