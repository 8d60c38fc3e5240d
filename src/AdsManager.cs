using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class AdsManager : MonoBehaviour {


    public static AdsManager instance;
    BannerView rectangleBannerView;
    BannerView customBanner1, customBanner2;
    BannerView gameplaybanner;
    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
   
    int counter;

	public enum Mode
	{
		Live,
		Test
	}
	public enum TestingDevice
	{
		Lg,
		Live
	}
	public Mode gameMode;
	public TestingDevice device;



	bool isTestMode;

	[Header("--------------------------------------------------------------------")]
	[Header("Admob")]
	[Header("Android")]
	[Space(1)]
	public string androidAdmobAppId;
	public string androidAdmobBannerRectangle;
	public string androidAdmobCustom1;
	public string androidAdmobCustom2;
	public string androidAdmobInterstitial;
	string androidAdmobTestAppId;
	string androidAdmobTestBanner;
	string androidAdmobTestInterstitial;


	[Header("iOS")]
	public string iosAdmobAppId;
	public string iosAdmobBanner;
	public string iosAdmobInterstitial;
	string iosAdmobTestAppId;
	string iosAdmobTestBanner;
	string iosAdmobTestInterstitial;


	[Space(1)]
     [Header("Android")]
	[Space(5)]
	[Header("--------------------------------------------------------------------")]
	[Header("Unity3D")]
    public string androidUnityId;
    [Header("iOS")]
	public string iosUnityId;
	[Header("--------------------------------------------------------------------")]
	[Space (5)]



	string appId;
	string adUnitIdBanner;
	string adUnitCustomBanner1;
	string adUnitCustomBanner2;
	string adUnitIdInterstitial;
	string deviceID;



	void Awake () 
	{
		instance = this;
		SetUpTestIds ();
		SetTestDeviceID ();
		if (gameMode == Mode.Test) {
			isTestMode = true;
		} 
		else 
		{
			isTestMode = false;
		}
	}

	void Start()
	{
		Chartboost.setAutoCacheAds (true);
	
		if (isTestMode) 
		{
			appId = androidAdmobTestAppId;
		} else {
			appId = androidAdmobAppId;
		}

		#if UNITY_ANDROID
		// Initialize the Google Mobile Ads SDK.
		MobileAds.Initialize(appId);
		RequestBanner();
		RequestInterstitial();
		RequestUnityAd ();
		#endif
	}

	void SetUpTestIds()
	{
		androidAdmobTestAppId = "ca-app-pub-3940256099942544~3347511713";
		androidAdmobTestBanner = "ca-app-pub-3940256099942544/6300978111";
		androidAdmobTestInterstitial = "ca-app-pub-3940256099942544/1033173712";
		iosAdmobTestAppId = "ca-app-pub-3940256099942544~1458002511";
		iosAdmobTestBanner = "ca-app-pub-3940256099942544/2934735716";
		iosAdmobTestInterstitial = "ca-app-pub-3940256099942544/4411468910";

	}
	void SetTestDeviceID()
	{
		if(device == TestingDevice.Lg)
		deviceID = "B4F79E58EE9142773B5A74978BB88B34";
		else
			deviceID = "B4F79E58EE9142773B5A74978BB88B30";
	}

	AdRequest CreateAdRequest ()
	{

		return new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)
			.AddTestDevice (deviceID)
			.AddKeyword ("game")
			.SetGender (Gender.Male)
			.SetBirthday (new DateTime (1985, 1, 1))
			.TagForChildDirectedTreatment (false)
			.AddExtra ("color_bg", "9B30FF")
			.Build ();
	}



	#region Admob

	public void RequestBanner()
	{

		#if UNITY_ANDROID
		if (isTestMode) 
		{
			adUnitIdBanner = androidAdmobTestBanner;
			adUnitCustomBanner1 = androidAdmobTestBanner;
			adUnitCustomBanner2 = androidAdmobTestBanner;
		} else {
			adUnitIdBanner = androidAdmobBannerRectangle;
			adUnitCustomBanner1 = androidAdmobCustom1;
			adUnitCustomBanner2 = androidAdmobCustom2;
		}
		#endif

		#if UNITY_IOS
		if (isTestMode) 
		{
			adUnitIdBanner = iosAdmobTestBanner;
		} else {
			adUnitIdBanner = iosAdmobBanner;
		}
		#endif 
  
		// Create a Rectangle Ad at the Bottom Right
		if (rectangleBannerView != null) {
			rectangleBannerView.Destroy();
		}

		rectangleBannerView = new BannerView (adUnitIdBanner, AdSize.MediumRectangle, AdPosition.BottomRight);
	

		// Register for ad events.
		rectangleBannerView.OnAdLoaded += HandleAdLoaded;
		rectangleBannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		rectangleBannerView.OnAdOpening += HandleAdOpened;
		rectangleBannerView.OnAdClosed += HandleAdClosed;
		rectangleBannerView.OnAdLeavingApplication += HandleAdLeftApplication;

		// Load a rectangle ad.
		rectangleBannerView.LoadAd(CreateAdRequest());

		//Custom banner 1

		if (customBanner1 != null) 
		{
			customBanner1.Destroy ();
		}

		AdSize adaptersize = new AdSize (250, 50);

		customBanner1 = new BannerView (adUnitCustomBanner1, adaptersize,AdPosition.TopLeft);

		// Register for ad events.
		customBanner1.OnAdLoaded += HandleAdLoaded;
		customBanner1.OnAdFailedToLoad += HandleAdFailedToLoad;
		customBanner1.OnAdOpening += HandleAdOpened;
		customBanner1.OnAdClosed += HandleAdClosed;
		customBanner1.OnAdLeavingApplication += HandleAdLeftApplication;

		// Load a custom banner ad.
		customBanner1.LoadAd(CreateAdRequest());


		//Custom banner2

		AdSize adaptersize2 = new AdSize (250, 50);

		customBanner2 = new BannerView (adUnitCustomBanner2, adaptersize2, AdPosition.TopRight);


		// Register for ad events.
		customBanner2.OnAdLoaded += HandleAdLoaded;
		customBanner2.OnAdFailedToLoad += HandleAdFailedToLoad;
		customBanner2.OnAdOpening += HandleAdOpened;
		customBanner2.OnAdClosed += HandleAdClosed;
		customBanner2.OnAdLeavingApplication += HandleAdLeftApplication;

		// Load a custom banner ad.
		customBanner2.LoadAd(CreateAdRequest());
	
	}



	public void RequestInterstitial()
	{
		#if UNITY_ANDROID
		if (isTestMode) 
		{
			adUnitIdInterstitial = androidAdmobTestInterstitial;
		} 
		else 
		{
			adUnitIdInterstitial = androidAdmobInterstitial;
		}
		#endif

		#if UNITY_IOS
		if (isTestMode) 
		{
			adUnitIdInterstitial = iosAdmobTestInterstitial;
		} else {
			adUnitIdInterstitial = iosAdmobInterstitial;
		}
		#endif 
		// Initialize an InterstitialAd.
		if (interstitial != null) {
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd (adUnitIdInterstitial);
			
		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;


		// Load an interstitial ad.
		interstitial.LoadAd (CreateAdRequest());

	}

	#endregion

	#region Unity3D
	public void RequestUnityAd()
	{
		Advertisement.Initialize (androidUnityId, true);
	}
	#endregion

	#region showAdRegion


	#region showInterstitial
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} else {
			RequestInterstitial ();
		}
	}
	#endregion

	#region showUnityAd
	public void ShowUnityAd()
	{
		Advertisement.Show ();
	}
	#endregion



	#region Banner show
	public void ShowRectangleBanner()
	{
		rectangleBannerView.Show ();
	}

	public void HideRectangleBanner()
	{
		rectangleBannerView.Hide ();
	}

	public void DesroyRectangleBanner()
	{
		rectangleBannerView.Destroy ();
	}
	//custom banner 1 show

	public void ShowCustomBanner1()
	{
		customBanner1.Show ();
	}

	public void HideCustomBanner1()
	{
		customBanner1.Hide ();
	}

	public void DestroyCustomBanner1()
	{
		customBanner1.Destroy ();
	}



	// custom banner 2 show

	public void ShowCustomBanner2()
	{
		customBanner2.Show ();
	}

	public void HideCustomBanner2()
	{
		customBanner2.Hide ();
	}

	public void DestroyCustomBanner2()
	{
		customBanner2.Destroy ();
	}


	public void ShowupperBanner()
	{
		customBanner1.Show ();
		customBanner2.Show ();
	}

	public void HideupperBanner()
	{
		customBanner1.Hide ();
		customBanner2.Hide ();
	}
	#endregion

	#endregion


	#region Customized for UImanager
	public void ShowCustomBanner()
	{
		rectangleBannerView.Show ();
	}

	public void HideCustomBanner()
	{
		rectangleBannerView.Hide ();
	}
	#endregion

	#region ShowChartboost
	public void ShowChartboost(){
		Chartboost.showInterstitial (CBLocation.Default);

	}
	#endregion

	#region Show Ad sequentialliy

	public void ShowAd()
	{
		if (counter == 0) 
		{
			counter = 1;
			ShowInterstitial ();
		}
		else
		if (counter == 1) 
		{
			counter = 2;
			ShowChartboost();
		} 
		 else {
			counter = 0;
			ShowUnityAd();
		}
	}

	#endregion

	#region Banner Events
	public void HandleAdLoaded (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdLoaded event received");

	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("HandleFailedToReceiveAd event received with message: "
			+ args.Message);
	}

	public void HandleAdOpened (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdOpened event received");
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdLeftApplication event received");
	}
	#endregion



	#region ShowRewarded ad

	public void ShowRewardedAd (){

		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			Debug.Log ("Rewarded Video");
			var options = new ShowOptions {resultCallback = HandleShowResult};
			Advertisement.Show ("rewardedVideo",options);
		}
	else 
		{
			showAdsSequences ();

		}

	}

	public void showAdsSequences(){
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} 
		else if (Advertisement.IsReady ()) 
		{
			RequestInterstitial ();
			Advertisement.Show ();
		}else
			ShowChartboost ();
	}

	public void ShowChartboostReward()
	{
		Debug.Log ("Ads check Video");
		Chartboost.showRewardedVideo (CBLocation.Default);
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	#endregion

	#region Interstitial Events

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

    #endregion

}
