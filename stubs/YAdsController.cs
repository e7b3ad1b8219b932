// Stand-in for the publisher's YAdsController plugin (rate and exit buttons): plain; feedback opens nothing, exit quits.
using UnityEngine;

public static class YAdsController
{
	public static void FeedBack() { Debug.Log("YAdsController.FeedBack"); }
	public static void Exit() { Application.Quit(); }
}
