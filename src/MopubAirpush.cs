/*
 * Wraps Java ad objects behind static calls, storing every Java handle in shared static fields.
 * Initialize sets the activity, account and HostConfig objects that later calls reuse. Most work
 * is wrapped in cached AndroidJavaRunnable delegates and handed to the activity object, so the
 * fields those delegates fill stay null until the delegates run. ShowNextAd alternates an overlay
 * and a video ad by a call counter. ReleaseHandlers repeats the closing call on the views.
 */
using App.Text;
using UnityEngine;

public class MopubAirpush
{
	public static AndroidJavaObject LaunchView = null;

	/// <summary>
	/// Set only by CreateVideoHandler; EnsureVideoHandler checks it to avoid rebuilding.
	/// </summary>
	public static AndroidJavaObject VideoHandler = null;

	public static AndroidJavaObject OverlayView = null;

	public static AndroidJavaObject CurrentActivity = null;

	public static AndroidJavaObject OverlayHandler = null;

	/// <summary>
	/// Created in Initialize and passed to every view built later, so Initialize must come first.
	/// </summary>
	public static AndroidJavaObject HostConfig = null;

	public static AndroidJavaObject ReserveObject = null;

	public static bool IsInitialized = false;

	/// <summary>
	/// Counts ShowNextAd calls and picks which ad kind each call shows.
	/// </summary>
	public static int ShowCounter = 0;

	public static bool TestMode = false;

	/// <summary>
	/// Each runnable is built on first use and then reused, so repeated calls hand over the same
	/// delegate.
	/// </summary>
	private static AndroidJavaRunnable initRunnable = null;

	private static AndroidJavaRunnable showRunnable = null;

	private static AndroidJavaRunnable fetchRunnable = null;

	private static AndroidJavaRunnable launchRunnable = null;

	private static AndroidJavaRunnable releaseRunnable = null;

	/// <summary>
	/// If any step throws, IsInitialized stays false and the next call repeats the whole setup.
	/// </summary>
	public static void Initialize (int adUserID, string callbackObjectName)
	{
		if (MopubAirpush.IsInitialized) {
			return;
		}
		// Account settings are applied before any view or HostConfig object exists.
		MopubAirpush.ConfigureAccount (adUserID);
		AndroidJavaClass activitySource = new AndroidJavaClass (StringTable.GetStringEntry138 ());
		MopubAirpush.CurrentActivity = activitySource.GetStatic<AndroidJavaObject> (StringTable.GetStringEntry1 ());
		AndroidJavaClass sdkClass = new AndroidJavaClass (StringTable.GetStringEntry139 ());
		sdkClass.SetStatic<AndroidJavaObject> (StringTable.GetStringEntry140 (), MopubAirpush.CurrentActivity);
		MopubAirpush.HostConfig = new AndroidJavaObject (StringTable.GetStringEntry141 (), new object[0]);
		// CallStatic on an instance invokes a static method of that object's Java class;
		// callbackObjectName is passed through unchanged.
		MopubAirpush.HostConfig.CallStatic (StringTable.GetStringEntry142 (), new object[] {
			callbackObjectName
		});
		AndroidJavaObject activityClient = new AndroidJavaObject (StringTable.GetStringEntry143 (), new object[0]);
		activityClient.Call (StringTable.GetStringEntry144 (), new object[] {
			MopubAirpush.CurrentActivity
		});
		if (MopubAirpush.initRunnable == null) {
			MopubAirpush.initRunnable = new AndroidJavaRunnable (AttachOverlay);
		}
		// AttachOverlay runs only when the activity object invokes the runnable, not during this
		// call.
		MopubAirpush.CurrentActivity.Call (StringTable.GetStringEntry145 (), new object[] {
			MopubAirpush.initRunnable
		});
		Debug.LogError (StringTable.GetStringEntry146 ());
		MopubAirpush.IsInitialized = true;
	}

	public static void ShowNextAd ()
	{
		// The counter is tested before it is incremented, so the overlay shows on calls 1, 4, 7
		// (counter 0, 3, 6).
		if (MopubAirpush.ShowCounter % 3 == 0) {
			// Lets this path work even when Initialize has not run yet.
			if (MopubAirpush.CurrentActivity == null) {
				AndroidJavaClass activitySource = new AndroidJavaClass (StringTable.GetStringEntry138 ());
				MopubAirpush.CurrentActivity = activitySource.GetStatic<AndroidJavaObject> (StringTable.GetStringEntry1 ());
			}
			if (MopubAirpush.OverlayHandler == null) {
				MopubAirpush.OverlayHandler = new AndroidJavaObject (StringTable.GetStringEntry147 (), new object[] {
					MopubAirpush.CurrentActivity
				});
			}
			if (MopubAirpush.showRunnable == null) {
				MopubAirpush.showRunnable = new AndroidJavaRunnable (ShowOverlay);
			}
			MopubAirpush.CurrentActivity.Call (StringTable.GetStringEntry145 (), new object[] {
				MopubAirpush.showRunnable
			});
		}
		MopubAirpush.ShowCounter++;
		// Tested after the increment: call 3 moves the counter from 2 to 3, so video shows on
		// calls 3, 6, 9, and only if one is ready.
		if (MopubAirpush.ShowCounter % 3 == 0 && HZVideoAd.isAvailable (StringTable.GetStringEntry148 ())) {
			HZVideoAd.show (StringTable.GetStringEntry148 ());
		}
		// A fetch is requested on every call, whichever ad was shown.
		HZVideoAd.fetch (StringTable.GetStringEntry148 ());
	}

	public static void EnsureVideoHandler ()
	{
		if (MopubAirpush.VideoHandler != null) {
			return;
		}
		if (MopubAirpush.fetchRunnable == null) {
			MopubAirpush.fetchRunnable = new AndroidJavaRunnable (CreateVideoHandler);
		}
		// CurrentActivity must already be set, by Initialize or ShowNextAd, or this throws.
		MopubAirpush.CurrentActivity.Call (StringTable.GetStringEntry145 (), new object[] {
			MopubAirpush.fetchRunnable
		});
	}

	private static void ConfigureAccount (int adUserID)
	{
		// The three static calls pass the user ID, a fixed string and false.
		AndroidJavaObject account = new AndroidJavaObject (StringTable.GetStringEntry149 (), new object[0]);
		account.CallStatic (StringTable.GetStringEntry9 (), new object[] {
			adUserID
		});
		account.CallStatic (StringTable.GetStringEntry10 (), new object[] {
			StringTable.GetStringEntry150 ()
		});
		account.CallStatic (StringTable.GetStringEntry151 (), new object[] {
			false
		});
	}

	/// <summary>
	/// ShowLaunchView uses LaunchView, which only SetPlacement's delegate creates, so SetPlacement
	/// must have run first.
	/// </summary>
	public static void RegisterShowCallback ()
	{
		if (MopubAirpush.launchRunnable == null) {
			MopubAirpush.launchRunnable = new AndroidJavaRunnable (ShowLaunchView);
		}
		MopubAirpush.CurrentActivity.Call (StringTable.GetStringEntry145 (), new object[] {
			MopubAirpush.launchRunnable
		});
	}

	public static void ReleaseHandlers ()
	{
		if (MopubAirpush.releaseRunnable == null) {
			MopubAirpush.releaseRunnable = new AndroidJavaRunnable (ReleaseViews);
		}
		// ReleaseViews skips each view that was never created.
		MopubAirpush.CurrentActivity.Call (StringTable.GetStringEntry145 (), new object[] {
			MopubAirpush.releaseRunnable
		});
	}

	public static void Shutdown ()
	{
		// IsInitialized is not cleared here, so a later Initialize still returns early.
		if (!MopubAirpush.IsInitialized) {
			return;
		}
		AndroidJavaClass tracker = new AndroidJavaClass (StringTable.GetStringEntry152 ());
		tracker.CallStatic (StringTable.GetStringEntry153 (), new object[] {
			MopubAirpush.CurrentActivity
		});
		AndroidJavaClass sdkClass = new AndroidJavaClass (StringTable.GetStringEntry139 ());
		sdkClass.CallStatic (StringTable.GetStringEntry154 (), new object[] {
			MopubAirpush.CurrentActivity
		});
	}

	public static void SetPlacement (string placement)
	{
		if (!MopubAirpush.IsInitialized) {
			return;
		}
		// The delegate captures placement; each call builds a new LaunchView and replaces the old
		// reference.
		MopubAirpush.CurrentActivity.Call (StringTable.GetStringEntry145 (), new object[] {
			new AndroidJavaRunnable (delegate {
				MopubAirpush.LaunchView = new AndroidJavaObject (StringTable.GetStringEntry166 (), new object[] {
					MopubAirpush.CurrentActivity,
					placement
				});
				MopubAirpush.LaunchView.Call (StringTable.GetStringEntry167 (), new object[] {
					MopubAirpush.HostConfig
				});
				MopubAirpush.LaunchView.Call (StringTable.GetStringEntry165 (), new object[0]);
			})
		});
	}

	private static void AttachOverlay ()
	{
		// TestMode is read when the delegate runs, not when Initialize was called.
		if (!MopubAirpush.TestMode) {
			return;
		}
		MopubAirpush.OverlayView = new AndroidJavaObject (StringTable.GetStringEntry155 (), new object[] {
			MopubAirpush.CurrentActivity
		});
		MopubAirpush.OverlayView.Call (StringTable.GetStringEntry156 (), new object[] {
			StringTable.GetStringEntry157 ()
		});
		MopubAirpush.OverlayView.Call (StringTable.GetStringEntry158 (), new object[] {
			MopubAirpush.HostConfig
		});
		// Hands both the activity and the new view to a static method of HostConfig's class.
		MopubAirpush.HostConfig.CallStatic (StringTable.GetStringEntry159 (), new object[] {
			MopubAirpush.CurrentActivity,
			MopubAirpush.OverlayView
		});
		MopubAirpush.OverlayView.Call (StringTable.GetStringEntry160 (), new object[0]);
	}

	private static void ShowOverlay ()
	{
		// ShowNextAd assigns OverlayHandler before handing over this delegate, so it is non-null
		// here.
		MopubAirpush.OverlayHandler.Call (StringTable.GetStringEntry161 (), new object[0]);
	}

	private static void CreateVideoHandler ()
	{
		// Uses the same Java class as OverlayView, but with a different string, a boolean field
		// set and an extra boolean call.
		MopubAirpush.VideoHandler = new AndroidJavaObject (StringTable.GetStringEntry155 (), new object[] {
			MopubAirpush.CurrentActivity
		});
		MopubAirpush.VideoHandler.Call (StringTable.GetStringEntry156 (), new object[] {
			StringTable.GetStringEntry162 ()
		});
		MopubAirpush.VideoHandler.Set<bool> (StringTable.GetStringEntry163 (), true);
		MopubAirpush.VideoHandler.Call (StringTable.GetStringEntry158 (), new object[] {
			MopubAirpush.HostConfig
		});
		MopubAirpush.VideoHandler.Call (StringTable.GetStringEntry164 (), new object[] {
			true
		});
		MopubAirpush.VideoHandler.Call (StringTable.GetStringEntry160 (), new object[0]);
	}

	private static void ShowLaunchView ()
	{
		// Repeats the final call SetPlacement already made on LaunchView.
		MopubAirpush.LaunchView.Call (StringTable.GetStringEntry165 (), new object[0]);
	}

	private static void ReleaseViews ()
	{
		if (MopubAirpush.VideoHandler != null) {
			// The same call that ends setup in AttachOverlay and CreateVideoHandler.
			MopubAirpush.VideoHandler.Call (StringTable.GetStringEntry160 (), new object[0]);
		}
		if (MopubAirpush.OverlayView != null) {
			MopubAirpush.OverlayView.Call (StringTable.GetStringEntry160 (), new object[0]);
		}
	}
}
