// Stand-in for the Heyzap-style ad SDK: it serves no ads and keeps what it was asked, so that a test can read it.
using System.Collections.Generic;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static string startedWith;

	public static void start(string publisherId, int options) { startedWith = publisherId; }
}

public class HZVideoAd
{
	public static HashSet<string> fetched = new HashSet<string>();
	public static List<string> shown = new List<string>();

	public static void fetch(string tag) { fetched.Add(tag); }

	public static bool isAvailable(string tag) { return fetched.Contains(tag); }

	// A fetched video is available until it is shown.
	public static void show(string tag) { if (fetched.Remove(tag)) shown.Add(tag); }
}

public class HZBannerAd
{
	public const string POSITION_TOP = "top";
	public static string shownAt;

	public static void show(string position) { shownAt = position; }

	public static void hide() { shownAt = null; }
}
