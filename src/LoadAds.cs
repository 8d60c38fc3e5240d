/*
 * Forwards UI button calls to the AdsManager singleton, so an AdsManager must have run Awake
 * before any of these are called.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadAds : MonoBehaviour {

    void Start()
    {
    }

    public void LoadAdsShow()
    {
        AdsManager.instance.ShowAd();
    }

    public void ShowRewarderVideo()
    {
        AdsManager.instance.ShowRewardedAd();
    }

	public void ShowChartboost()
	{
		AdsManager.instance.ShowChartboostReward ();
	}

    public void ShowBanner()
    {
        // Shows the medium rectangle banner, not the two top custom banners.
        AdsManager.instance.ShowCustomBanner();
    }

    public void HideBanner()
    {
        AdsManager.instance.HideCustomBanner();
    }
}
