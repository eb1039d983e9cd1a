/*
 * Base behaviour for purchasable vehicles: unlock state lives in PlayerPrefs under UnlockKey and
 * is bought with Money, while each frame it records forward speed and handles the Reset button.
 * The Rigidbody cached in Start is required by Update and Reset, which skip their physics work
 * without it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

abstract public class HObject : MonoBehaviour
{
    //---------------------------------
    public string UnlockKey;                       // Save flag name
    public int UnlockPrice;                        // Object price for buy
    //---------------------------------
    [HideInInspector]
    public float SteerScale;
    [HideInInspector]
    public float EngineScale;
    [HideInInspector]
    public float BrakeScale;
    [HideInInspector]
    public float ForwardSpeed;
    [HideInInspector]
    public int gear;
    [HideInInspector]
    public float RPM;
    [HideInInspector]
    public float maxRPM;
    [HideInInspector]
    public float TopSpeedScale;
    [HideInInspector]
    public float GripScale;

    public int SlotIndex;
    //---------------------
    Rigidbody rb;
    //---------------------

    //---------------------
    public bool IsUnlocked()
    {
        // Only the stored value 1 counts as unlocked; a missing key reads as 0.
        if (UnityEngine.PlayerPrefs.GetInt(UnlockKey, 0) == 1) return true;
        return false;
    }

    //---------------------
    public void SetUnlocked(bool f)
    {
        UnityEngine.PlayerPrefs.SetInt(UnlockKey, f ? 1 : 0);
        UnityEngine.PlayerPrefs.Save();
    }

    //---------------------
    public bool TryUnlock()
    {
        if (IsUnlocked()) return true;
        // Charges only when the balance covers the price, e.g. 500 against a price of 300 spends
        // 300 and unlocks; already unlocked objects cost nothing.
        if (Money.GetMoney() >= UnlockPrice) { Money.SpendMoney(UnlockPrice); SetUnlocked(true); return true;}
        return false;
    }

    //---------------------
    virtual public void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    //---------------------
    virtual public void Update()
    {
        // Signed speed along the car's facing: positive when moving forward, negative when
        // reversing.
        if (rb) ForwardSpeed = Vector3.Dot(rb.velocity, transform.forward);

        if (CrossPlatformInputManager.GetButtonDown("Reset")) Reset();
    }

    //-----------------------------------------
    public void Reset()
    {
        if(rb)
        {
            Vector3 vLocalAng = transform.localEulerAngles;
            // Keeps only the yaw, uprighting a flipped car, then lifts it 1.6 units and stops all
            // motion.
            rb.MoveRotation(Quaternion.Euler(0f, vLocalAng.y, 0f));
            rb.MovePosition(rb.position + Vector3.up * 1.6f);
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
        }
    }

    //-----------------------------------------
    virtual public void PushVehicleStats()
    {
    }
}
