// Stand-in for the AppLovin SDK plugin (static AppLovin): plain, no network. Loads succeed once the SDK
// is initialised and the network is reachable; events reach the listener object a frame later by
// SendMessage("onAppLovinEventReceived", text), as the plugin's UnitySendMessage does.
using UnityEngine;

public static class AppLovin
{
	static bool initialized, interstitialLoaded, rewardedLoaded;
	static string listener;

	public static void SetSdkKey(string sdkKey) { }
	public static void InitializeSdk() { initialized = true; }
	public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

	public static void PreloadInterstitial() { interstitialLoaded = Load("LOADEDINTER"); }
	public static bool HasPreloadedInterstitial() { return interstitialLoaded; }
	public static void ShowInterstitial()
	{
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		Send("DISPLAYEDINTER", "HIDDENINTER");
	}

	public static void LoadRewardedInterstitial() { rewardedLoaded = Load(null); }
	public static bool IsIncentInterstitialReady() { return rewardedLoaded; }
	public static void ShowRewardedInterstitial()
	{
		if (!rewardedLoaded) return;
		rewardedLoaded = false;
		Send("VIDEOBEGAN", "REWARDAPPROVEDINFO|1|coins", "VIDEOSTOPPED", "HIDDENINTER");
	}

	public static void ShowAd(float x, float y) { }
	public static void HideAd() { }

	static bool Load(string loaded)
	{
		bool ok = initialized && Application.internetReachability != NetworkReachability.NotReachable;
		if (!ok || loaded != null)
			Send(ok ? loaded : "LOADFAILED");
		return ok;
	}

	static void Send(params string[] texts)
	{
		foreach (string text in texts)
			EngineHost.NextFrame(() =>
			{
				GameObject target = listener == null ? null : GameObject.Find(listener);
				if (target != null) target.SendMessage("onAppLovinEventReceived", text);
			});
	}
}
