// Stand-in for Unity Ads (UnityEngine.Advertisements): plain, no network. Ready once initialised;
// a show reports its result to the callback one frame later (Finished unless a test sets nextResult).
using System;
using System.Collections.Generic;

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
		static Pending pending;

		public static void Initialize(string gameId, bool testMode = false) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static bool IsReady(string placementId) { return initialized; }
		public static void Show() { Show(null, null); }
		public static void Show(string placementId) { Show(placementId, null); }
		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = initialized ? nextResult : ShowResult.Failed;
			nextResult = ShowResult.Finished;
			if (options == null || options.resultCallback == null) return;
			if (pending == null || pending.gameObject == null)
			{
				var go = new GameObject("UnityAds (stand-in)");
				Object.DontDestroyOnLoad(go);
				pending = go.AddComponent<Pending>();
			}
			Action<ShowResult> callback = options.resultCallback;
			pending.due.Add(new KeyValuePair<int, Action>(Time.frameCount, () => callback(result)));
		}

		// Hidden helper on the player loop: delivers results in the frame after the show.
		sealed class Pending : MonoBehaviour
		{
			internal readonly List<KeyValuePair<int, Action>> due = new List<KeyValuePair<int, Action>>();

			void Update()
			{
				foreach (var d in due.ToArray())
					if (d.Key < Time.frameCount)
					{
						due.Remove(d);
						try { d.Value(); }
						catch (Exception e) { Debug.LogException(e); }
					}
			}
		}
	}
}
