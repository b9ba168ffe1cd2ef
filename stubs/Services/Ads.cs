// Stand-in for Unity Ads (UnityEngine.Advertisements) and Unity Analytics (UnityEngine.Analytics).
// Every placement is ready and every ad is watched to the end; events are printed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions showOptions = null)
		{
			Console.WriteLine("ad: " + placementId);
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName) { Console.WriteLine("analytics: " + customEventName); }
	}
}
