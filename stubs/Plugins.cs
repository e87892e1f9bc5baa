// Stand-ins for the game's ad and analytics plug-ins: MoPubAds (banner ads), FlurryAgent (analytics)
// and AGameUtils (the analytics bridge). They show and send nothing; each call is kept and printed
// through Host.Record, so a run can see it.
using UnityEngine;

public static class MoPubAds {
	public static void hideBanner(bool shouldHide) { Host.Record("MoPubAds.hideBanner(" + shouldHide + ")"); }
}

public class FlurryAgent {
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void logEvent(string eventName) { Host.Record("FlurryAgent.logEvent(" + eventName + ")"); }
}

public static class AGameUtils {
	public static void initAnalytics() { Host.Record("AGameUtils.initAnalytics()"); }
	public static void closeAnalytics() { Host.Record("AGameUtils.closeAnalytics()"); }
}
