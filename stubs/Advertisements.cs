// Stand-in for the ad networks (UnityEngine.Advertisements): no ads are served here. Banners,
// interstitials, the G+ button and the like are printed as shown or hidden; a rewarded video is reported
// through its callback as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public static class Advertisement
	{
		public static void Show (string placement)
		{
			Debug.Log ("[ads] " + placement + " shown");
		}

		public static void Show (string placement, Action<ShowResult> resultCallback)
		{
			Debug.Log ("[ads] " + placement + " watched to the end");
			resultCallback (ShowResult.Finished);
		}

		public static void Load (string placement)
		{
			Debug.Log ("[ads] " + placement + " requested");
		}

		public static void SetShown (string what, bool shown)
		{
			Debug.Log ("[ads] " + what + (shown ? " shown" : " hidden"));
		}
	}
}
