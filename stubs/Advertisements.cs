// Stand-in for Unity Ads (UnityEngine.Advertisements): plain, no network. Ready once initialised;
// a show reports its result to the callback one frame later (Finished unless a test sets nextResult).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>The result the next show reports; a test may set it. Back to Finished once a show takes it.</summary>
		public static ShowResult nextResult = ShowResult.Finished;
		static bool initialized;

		public static void Initialize(string gameId, bool testMode = false) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static bool IsReady(string placementId) { return initialized; }
		public static void Show() { Show(null, null); }
		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = initialized ? nextResult : ShowResult.Failed;
			nextResult = ShowResult.Finished;
			if (options == null || options.resultCallback == null) return;
			Action<ShowResult> callback = options.resultCallback;
			EngineHost.NextFrame(() => callback(result));
		}
	}
}
