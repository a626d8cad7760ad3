// Stand-in for the Leadbolt ads plug-in: prints what it would do and never caches an ad.
using System;

public static class AdControllerLB
{
	public const string TYPE_DISPLAY = "display";

	#pragma warning disable 67 // nothing is ever cached, so the event is never raised
	public static event Action onAdCachedEvent;
#pragma warning restore 67
	public static event Action onAdClosedEvent;

	public static void initAdWithSectionId(string sectionId, string type) { Console.WriteLine("leadbolt: init " + sectionId + " (" + type + ")"); }
	public static void loadAdToCache() { Console.WriteLine("leadbolt: cache requested (no ad available)"); }
	public static void loadAd() { Console.WriteLine("leadbolt: show ad"); }
	public static void destroyAd() { Console.WriteLine("leadbolt: close ad"); if (onAdClosedEvent != null) onAdClosedEvent(); }
}
