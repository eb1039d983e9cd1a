/*
 * Keeps one ad controller alive across scenes. In scene 0, Start initializes MopubAirpush with
 * AdIndex and the object's name, starts Heyzap, fetches and shows a video and shows a top banner;
 * in later scenes it hides the banner and shuts MopubAirpush down. Update reacts once to an Escape
 * release, and the public callbacks log ad events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using App.Text;

public class AdHandler : MonoBehaviour
{

    public string AdIndex;
    public static AdHandler Instance = null;
    void Start()
    {

        // A duplicate destroys itself and returns before touching any SDK, so setup runs only on
        // the surviving instance.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        // int.Parse throws if AdIndex is empty or not numeric, which aborts the rest of Start.
        MopubAirpush.Initialize(int.Parse(AdIndex), gameObject.name);
        DontDestroyOnLoad(gameObject);

        if (Application.loadedLevel == 0)
        {
            HeyzapAds.start(StringTable.GetStringEntry172(), HeyzapAds.FLAG_NO_OPTIONS);
            MopubAirpush.SetPlacement(StringTable.GetStringEntry173());
            HZVideoAd.fetch(StringTable.GetStringEntry148());
            HZVideoAd.show(StringTable.GetStringEntry148());
            HZBannerAd.show(HZBannerAd.POSITION_TOP);
        }
        else
        {
            HZBannerAd.hide();
            MopubAirpush.Shutdown();

        }


    }
    /// <summary>
    /// Set after the first Escape release and never cleared, so the Escape branch runs at most once
    /// per instance.
    /// </summary>
    bool escapeHandled;
    void Update()
    {



        if (Input.GetKeyUp(KeyCode.Escape) && !escapeHandled)
        {
            if (HZVideoAd.isAvailable(StringTable.GetStringEntry148()))
            {
                HZVideoAd.show(StringTable.GetStringEntry148());
            }
            else
                MopubAirpush.SetPlacement(StringTable.GetStringEntry174());
            escapeHandled = true;
        }
    }


    [Obfuscation(Exclude = true)]
    // this is made from native code to unity via iOS and android
    public void onInterstitialDismissed(string arg)
    {
        Debug.LogError(StringTable.GetStringEntry175() + arg);
        MopubAirpush.EnsureVideoHandler();
    }
    [Obfuscation(Exclude = true)]
    public void onInterstitialFailed(string arg)
    {
        Debug.LogError(StringTable.GetStringEntry176() + arg);

        // Goes through bekleac, which waits two seconds before calling EnsureVideoHandler, whereas
        // the dismiss callback calls it at once.
        StartCoroutine(bekleac());
    }
    [Obfuscation(Exclude = true)]
    public void onInterstitialClicked(string arg)
    {
        Debug.LogError(StringTable.GetStringEntry177() + arg);
        StartCoroutine(bekleac());
    }
    [Obfuscation(Exclude = true)]
    IEnumerator bekleac()
    {
        yield return new WaitForSeconds(2);
        MopubAirpush.EnsureVideoHandler();

    }

    public void LogShowError(string arg)
    {
        Debug.LogError(StringTable.GetStringEntry178() + arg);
    }

    public void LogFetchError(string arg)
    {
        Debug.LogError(StringTable.GetStringEntry179() + arg);
    }
    public void LogCacheError(string arg)
    {
        Debug.LogError(StringTable.GetStringEntry180() + arg);
    }


}
