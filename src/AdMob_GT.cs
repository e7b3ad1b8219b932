/*
 * Static holder for the banner and interstitial settings that AdsIds_GT.Awake fills in.
 * IsInterstitialReady returns false, so AdsCallerGT moves past this network to its next slot.
 */
using UnityEngine;

public class AdMob_GT : MonoBehaviour {
public static string bannerID;
public static string interstitialID;
public static string appId;
private static string outputMessage = string.Empty;
public static BannerSize bannerSize;
public static BannerPosition bannerPosition;
private static int count;

void Start () {
	}
	
void Update () {
	}
public static string OutputMessage{
	    set{outputMessage = value;}  }
public static void RequestBanner(){
	}
private static void RequestInterstitial(){
	}
public static bool IsInterstitialReady(){
	

		return false;
	}
public static void ShowInterstitial(){
	}
public static void HideBanner(){
	}
public static void DestroyBanner(){
	}

}
