/*
 * At Awake, copies inspector-set ad and purchase settings into the static fields that AdMob_GT,
 * Lovin_GT, MyIAPManager_GT and AdsCallerGT read. It also initialises Unity Ads and builds store
 * links from the application identifier. Ad priorities and the Chartboost promotion flag come from
 * RemoteSettings when the device has network reachability, and from fixed defaults otherwise.
 */
using UnityEngine;
using LitJson;
using UnityEngine.Advertisements;

public class AdsIds_GT : MonoBehaviour {
	public static bool CB_Promotion, startAd;
	public static int adsCount;
	public BannerPosition bannerPosition;
	public BannerSize bannerSize;
	public JsonData itemData;
	public string chartboostId;
	public string chartboostSignature;
	public string adAppId;
	public string adMobBanner;
	public string adMobInterstitial;
	public string applovinSdkKey;
	public string mainPlistUrl;
	public string  unityAdsId ;
	public static string appId;
	public static string reviewUrl ;
	public string moreGamesPlayStore;
	public static string moreGames;
	/// <summary>
	/// AdPriority0 has no initialiser and starts at 0, so by default slot n maps to network n.
	/// </summary>
	public static int AdPriority0, AdPriority1 = 1, AdPriority2 = 2, AdPriority3 = 3, AdPriority4 = 4;
	public PurchaseID_Controller_GT [] purchaseIDController;


	void OnValidate (){

	}
	void Awake () {

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			AdPriority0 = 0;
			AdPriority1 = 1;
			AdPriority2 = 2;
			AdPriority3 = 3;
			AdPriority4 = 4;
			CB_Promotion = false;
		}
		else
		{
			// The second argument is the value RemoteSettings returns when the key is missing, and
			// it matches the offline defaults.
			AdPriority0 = RemoteSettings.GetInt("AdPriority0",0);
			AdPriority1 = RemoteSettings.GetInt("AdPriority1",1);
			AdPriority2 = RemoteSettings.GetInt("AdPriority2",2);
			AdPriority3 = RemoteSettings.GetInt("AdPriority3",3);
			AdPriority4 = RemoteSettings.GetInt("AdPriority4",4);
			CB_Promotion = RemoteSettings.GetBool("CB_promotion",false);
		}

		AdMob_GT.bannerPosition = bannerPosition;
		AdMob_GT.bannerSize = bannerSize;
		
		Advertisement.Initialize(unityAdsId,false);
		MyIAPManager_GT.purchaseIDController = purchaseIDController;
		AdMob_GT.bannerID = adMobBanner;
		AdMob_GT.interstitialID = adMobInterstitial;
		AdMob_GT.appId = adAppId;
		Lovin_GT.sdkKey = applovinSdkKey;
		appId = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		reviewUrl = "market://details?id=" + Application.identifier;
	}
}
