// Stand-in for the ConsoliAds / AdMob ad services: logs the ads and the banner, plays rewarded videos to their end, keeps the banner state.
using System;
using UnityEngine;

public class ConsoliAds
{
    private static ConsoliAds instance;
    public static event Action onRewardedVideoAdCompletedEvent;

    public string supportEmail = "support@game.example";
    public string productName = "Shooter";
    public string bundleVersion = "1.0";
    public string platform = "Android";
    public string moreFunURL = "https://store.example/developer";
    public string rateUsURL = "https://store.example/app";

    public static ConsoliAds Instance
    {
        get { return instance ?? (instance = new ConsoliAds()); }
    }

    public string MoreFunURL()
    {
        return moreFunURL;
    }

    public string RateUsURL()
    {
        return rateUsURL;
    }

    public void ShowInterstitial(int sequence)
    {
        Debug.Log("ConsoliAds interstitial " + sequence);
    }

    internal static void RaiseRewardedVideoCompleted()
    {
        if (onRewardedVideoAdCompletedEvent != null)
        {
            onRewardedVideoAdCompletedEvent();
        }
    }
}

public static class ConsoliGSSUtills
{
    /// <summary>
    /// In this stub the completion event fires at once; a real rewarded video completes only after
    /// the ad has played.
    /// </summary>
    public static void showRewardedVideo()
    {
        Debug.Log("ConsoliAds rewarded video");
        ConsoliAds.RaiseRewardedVideoCompleted();
    }
}

public enum BigBannerPosition { Left, Right, Top, Bottom }

public class AdmobBigBannerAd
{
    private static AdmobBigBannerAd instance;
    public bool isShowing;
    public BigBannerPosition position;

    public static AdmobBigBannerAd Instance
    {
        get { return instance ?? (instance = new AdmobBigBannerAd()); }
    }

    public void showBigBanner(BigBannerPosition position)
    {
        this.position = position;
        isShowing = true;
        Debug.Log("AdMob big banner shown " + position);
    }

    public void hideBigBanner()
    {
        isShowing = false;
        Debug.Log("AdMob big banner hidden");
    }
}
