/*
 * Holds two static ad unit ID strings, one for banners and one for interstitials.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class Banners
	{
		public static string id = "YOUR_AD_UNIT_BANNER_ID";
		
		public static string idInt = "YOUR_AD_UNIT_INTERSTITIAL_ID";
	}
}
