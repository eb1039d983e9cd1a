/*
 * Lets a selection screen cycle through car prefabs, swapping the Player-tagged car for the chosen
 * one at the first car's recorded pose and updating the price labels. Start must run before any
 * switch, as it finds the initial car and stores that pose.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class CarSelector : MonoBehaviour
{
    //------------------------
    public HObject[] CarPrefabs;
    int currObject;
    HObject obCarObject;
    Vector3 spawnPosition;
    Quaternion spawnRotation;

    public Text priceLabel;      // Text of price
    public Text statusLabel;     // Label with purchase status

    //------------------------
    void Start()
    {
        obCarObject = GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>();
        spawnPosition = obCarObject.transform.position;
        spawnRotation = obCarObject.transform.rotation;

        // The first prefab's save flag is always set here, so index 0 is the free fallback that
        // onbackbutton returns to.
        CarPrefabs[0].SetUnlocked(true);
    }
    //------------------------
    [Obfuscation(Exclude = true)]
    public void next()
    {
        currObject++;
        if (currObject >= CarPrefabs.Length) currObject = 0;
        RespawnCar();
    }
    //------------------------
    [Obfuscation(Exclude = true)]
    public void back()
    {
        currObject--;
        if (currObject < 0) currObject = CarPrefabs.Length - 1;
        RespawnCar();
    }

    //---------------------
    [Obfuscation(Exclude = true)]
    public void onbackbutton()
    {
        // TryUnlock spends money when the shown car is affordable; otherwise the selection resets
        // to car 0.
        if(!obCarObject.TryUnlock()) 
        {
            currObject = 0;
            RespawnCar();
        }
    }

    //------------------------
    public void RespawnCar()
    {
        Destroy(obCarObject.gameObject);
        obCarObject = Instantiate(CarPrefabs[currObject], spawnPosition, spawnRotation);
        // The new instance is retagged so later lookups by the Player tag find it.
        obCarObject.gameObject.tag = "Player";

        // Price
        if (obCarObject.IsUnlocked())
        {
            statusLabel.text = "Bought";
            priceLabel.gameObject.SetActive(false);
        }
        else if(priceLabel)
        {
            statusLabel.text = "Purchased";
            priceLabel.gameObject.SetActive(true);
            priceLabel.text = "Price: "+obCarObject.UnlockPrice;
        }
    }
}
