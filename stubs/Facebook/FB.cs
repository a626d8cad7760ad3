// Stand-in for the Facebook SDK: initialisation answers at once, login signs a local user in,
// and a feed post is printed instead of sent.
using System;

namespace Facebook
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Text;
	}

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; } = "";

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse) { onInitComplete(); }

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			UserId = "local-user";
			callback(new FBResult { Text = "logged in (" + scope + ")" });
		}

		public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference)
		{
			Console.WriteLine("facebook post: " + linkName + " | " + linkDescription + " | " + link);
		}
	}
}
