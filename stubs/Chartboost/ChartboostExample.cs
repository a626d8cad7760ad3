// Stand-in for the Chartboost ads plug-in: no ad is ever loaded; what would be shown is printed.
using System;
using UnityEngine;

public class ChartboostExample : MonoBehaviour
{
	public bool vis = false;
	public bool cbLoaded = false;

	public bool visible() { return vis; }

	public void showInterstitial() { Console.WriteLine("chartboost: interstitial (no ad loaded)"); }

	public void showMoreApps() { Console.WriteLine("chartboost: more apps page (no ad loaded)"); }
}

namespace ChartboostSDK
{
	public static class CBExternal
	{
		/// <summary>No Chartboost view is ever open, so the back key is never taken.</summary>
		public static bool onBackPressed() { return false; }
	}
}
