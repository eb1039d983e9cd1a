/*
 * Tests the ad layer. An AdHandler component is started in a scene and drives the static
 * MopubAirpush class, and each test checks the call strings recorded in AndroidJavaObject.Calls
 * and the state kept by HeyzapAds, HZVideoAd and HZBannerAd. Expected call strings are built from
 * StringTable entries fetched by number, and Count tallies the recorded calls that contain a given
 * fragment. MopubAirpush and AdHandler.Instance hold their state in static fields, so the
 * SceneTest constructor resets the engine before each test and Dispose clears the ad state after
 * it.
 */
using System;
using System.IO;
using App.Text;
using UnityEngine;
using Xunit;

public class AdTests : SceneTest, IDisposable
{
    /// <summary>
    /// Calls the static parameterless method named GetStringEntry plus n through reflection. A
    /// number with no such method makes GetMethod return null, and the Invoke then throws.
    /// </summary>
    static string Entry(int n) => (string)typeof(StringTable).GetMethod("GetStringEntry" + n).Invoke(null, null);
    /// <summary>
    /// Matches by substring, so a fragment such as "(4)" counts every recorded call that contains
    /// it anywhere in its text.
    /// </summary>
    static int Count(string call) => AndroidJavaObject.Calls.FindAll(c => c.Contains(call)).Count;

    // The ad state is static: what a test changes is put back.
    public void Dispose()
    {
        // Clearing Instance lets the first AdHandler made in the next test act as the first one
        // again; otherwise it would be treated like the second handler below.
        AdHandler.Instance = null;
        MopubAirpush.IsInitialized = false;
        MopubAirpush.ShowCounter = 0;
        MopubAirpush.LaunchView = MopubAirpush.VideoHandler = MopubAirpush.OverlayView = null;
        MopubAirpush.CurrentActivity = MopubAirpush.OverlayHandler = MopubAirpush.HostConfig = null;
    }

    static AdHandler StartAds()
    {
        AdHandler ads = Make<AdHandler>("AdManager");
        // AdIndex is set only after the component is added, yet the recorded call ends in "(7)".
        // The value is therefore read during the first frame, not when the component is added.
        ads.AdIndex = "7";
        Frames(1);
        return ads;
    }

    [Fact]
    public void FirstHandlerStartsTheAdsInTheShowroom()
    {
        AdHandler ads = StartAds();
        Assert.True(MopubAirpush.IsInitialized);
        Assert.Contains(Entry(149) + "." + Entry(9) + "(7)", AndroidJavaObject.Calls);
        Assert.Contains(Entry(141) + "." + Entry(142) + "(AdManager)", AndroidJavaObject.Calls);
        Assert.Equal(StringTable.GetStringEntry172(), HeyzapAds.startedWith);
        Assert.Equal(1, Count(Entry(166) + ".new(" + Entry(138) + "." + Entry(1) + "," + Entry(173) + ")"));
        Assert.Equal(new[] { StringTable.GetStringEntry148() }, HZVideoAd.shown);
        Assert.Equal(HZBannerAd.POSITION_TOP, HZBannerAd.shownAt);

        // The call count taken here shows that the second handler adds no Android calls before it
        // goes.
        int calls = AndroidJavaObject.Calls.Count;
        AdHandler second = Make<AdHandler>();
        Frames(1);
        // The test compares with == rather than Assert.Null because a destroyed component compares
        // equal to null through the engine's operator, while the C# reference itself stays
        // non-null.
        Assert.True(second == null);
        Assert.True(ads != null);
        Assert.Equal(calls, AndroidJavaObject.Calls.Count);
    }

    [Fact]
    public void AdsShutDownInAnotherLevel()
    {
        // In a level other than the default one, start-up shuts the ads down: the banner shown
        // beforehand is hidden, and each of the two shutdown calls is recorded exactly once.
        Application.loadedLevel = 1;
        HZBannerAd.show(HZBannerAd.POSITION_TOP);
        StartAds();
        Assert.Null(HZBannerAd.shownAt);
        Assert.Equal(1, Count(Entry(152) + "." + Entry(153)));
        Assert.Equal(1, Count(Entry(139) + "." + Entry(154)));
    }

    [Fact]
    public void OnlyTheFirstBackPressSetsAPlacement()
    {
        StartAds();
        // Each press gets its own frame, so the second press is handled separately and still adds
        // no second placement call.
        for (int i = 0; i < 2; i++)
        {
            EngineHost.KeyUp(KeyCode.Escape);
            Frames(1);
        }
        Assert.Equal(1, Count(Entry(174) + ")"));
    }

    [Fact]
    public void BackPressShowsAnAvailableVideo()
    {
        StartAds();
        // Fetching makes a video available, so the back press shows it, giving the second entry
        // after the one shown at start-up, and no placement is set.
        HZVideoAd.fetch(StringTable.GetStringEntry148());
        EngineHost.KeyUp(KeyCode.Escape);
        Frames(1);
        Assert.Equal(2, HZVideoAd.shown.Count);
        Assert.Equal(0, Count(Entry(174) + ")"));
    }

    static string Logged(Action action)
    {
        // Swaps Console.Error for a StringWriter while the action runs, then puts the previous
        // writer back and returns the captured text.
        var log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        action();
        Console.SetError(error);
        return log.ToString();
    }

    [Fact]
    public void DismissalEnsuresTheVideoHandlerAtOnce()
    {
        AdHandler ads = StartAds();
        // No frame is advanced here, so the video handler must be built inside the dismissal call
        // itself.
        Assert.Contains(Entry(175) + "x", Logged(() => ads.onInterstitialDismissed("x")));
        Assert.NotNull(MopubAirpush.VideoHandler);
    }

    [Fact]
    public void FailuresAndClicksEnsureTheVideoHandlerTwoSecondsLater()
    {
        AdHandler ads = StartAds();
        Assert.Contains(Entry(176) + "x", Logged(() => ads.onInterstitialFailed("x")));
        // The handler is still absent after 1.5 s and present after 2.5 s in total, which places
        // the delay between those two times.
        Frames(1, 1.5f);
        Assert.Null(MopubAirpush.VideoHandler);
        Frames(1, 1f);
        Assert.NotNull(MopubAirpush.VideoHandler);

        // Clearing the handler again means the click path has to build it on its own, after its
        // own delay.
        MopubAirpush.VideoHandler = null;
        Assert.Contains(Entry(177) + "y", Logged(() => ads.onInterstitialClicked("y")));
        Frames(1, 2.5f);
        Assert.NotNull(MopubAirpush.VideoHandler);
    }

    [Fact]
    public void ErrorsAreLoggedWithTheirPrefix()
    {
        AdHandler ads = StartAds();
        string log = Logged(() => { ads.LogShowError("a"); ads.LogFetchError("b"); ads.LogCacheError("c"); });
        Assert.Contains(Entry(178) + "a", log);
        Assert.Contains(Entry(179) + "b", log);
        Assert.Contains(Entry(180) + "c", log);
    }

    [Fact]
    public void InitializeRunsOnceAndShutdownNeedsIt()
    {
        // Shutdown before any Initialize makes no Android calls at all.
        MopubAirpush.Shutdown();
        Assert.Empty(AndroidJavaObject.Calls);
        MopubAirpush.Initialize(3, "Ads");
        int calls = AndroidJavaObject.Calls.Count;
        // A second Initialize is ignored: it records no new calls, and its index 4 never appears
        // in any call.
        MopubAirpush.Initialize(4, "Other");
        Assert.Equal(calls, AndroidJavaObject.Calls.Count);
        Assert.Equal(0, Count("(4)"));
    }

    [Fact]
    public void ShowNextAdAlternatesOverlayAndVideo()
    {
        MopubAirpush.Initialize(3, "Ads");
        for (int i = 0; i < 6; i++) MopubAirpush.ShowNextAd();
        Assert.Equal(1, Count(Entry(147) + ".new"));
        Assert.Equal(2, Count(Entry(147) + "." + Entry(161)));
        Assert.Equal(2, HZVideoAd.shown.Count);
        Assert.True(HZVideoAd.isAvailable(StringTable.GetStringEntry148()));
    }

    [Fact]
    public void VideoHandlerIsBuiltOnceAndReleased()
    {
        MopubAirpush.Initialize(3, "Ads");
        MopubAirpush.EnsureVideoHandler();
        MopubAirpush.EnsureVideoHandler();
        Assert.Equal(1, Count(Entry(155) + ".new"));
        MopubAirpush.ReleaseHandlers();
        Assert.Equal(2, Count(Entry(155) + "." + Entry(160)));
    }

    [Fact]
    public void PlacementsMakeALaunchViewAndShowIt()
    {
        // Before Initialize, a placement makes no calls. Afterwards, the placement name becomes
        // the last constructor argument of the launch view, and RegisterShowCallback repeats the
        // show call.
        MopubAirpush.SetPlacement("early");
        Assert.Empty(AndroidJavaObject.Calls);
        MopubAirpush.Initialize(3, "Ads");
        MopubAirpush.SetPlacement("menu");
        Assert.Equal(1, Count(Entry(166) + ".new(" + Entry(138) + "." + Entry(1) + ",menu)"));
        Assert.Equal(1, Count(Entry(166) + "." + Entry(165)));
        MopubAirpush.RegisterShowCallback();
        Assert.Equal(2, Count(Entry(166) + "." + Entry(165)));
    }
}
