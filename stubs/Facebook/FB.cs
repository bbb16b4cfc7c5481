// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service: Init succeeds at once and calls
// back; nobody is ever logged in.
using System;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return false; }
		}

		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			IsInitialized = true;
			onInitComplete();
		}
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken
		{
			get { return null; }
		}
	}
}
