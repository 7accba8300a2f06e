/*
 * Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached. Once
 * initialised every placement is ready, and Show prints that the video ran to the end and reports
 * it as finished.
 */
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Unity Ads: the video " + placementId + " ran to the end");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
