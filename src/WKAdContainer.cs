/*
 * Shows an already loaded ad by walking a waterfall. WKAdMode.getAdModeSequence unpacks the int
 * mode into steps. Each step is mapped to a network (FB, Admob or Unity Ads) and to one of the
 * seven ids given to the constructor, and the walk stops at the first step that reports success.
 * Interstitial FB and Admob ads are read from the static InterstitialAdMap and reward FB ads from
 * FBVedioAdMap, both keyed by ad id, and an entry is removed once shown. Admob reward video uses
 * the shared RewardBasedVideoAd instance, and Unity Ads shows directly by placement id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AudienceNetwork;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class WKAdContainer
{
    /// <summary>
    /// Static, so every container reads the same caches, and an entry is found only if it was
    /// stored under the same ad id that was passed to the constructor.
    /// </summary>
    public static Dictionary<string, WKAdObj> InterstitialAdMap = new Dictionary<string, WKAdObj>();
    public static Dictionary<string, WKVedioAdObj> FBVedioAdMap = new Dictionary<string, WKVedioAdObj>();


    private string fbAdIdCPM1;
    private string fbAdIdCPM2;
    private string fbAdIdFill;
    private string admobAdIdCPM1;
    private string admobAdIdCPM2;
    private string admobAdIdFill;
    private string u3dAdIdCPM1;

    private List<Layer> layerList;

    private ShowResult showResult;
    /// <summary>
    /// Default Unity Ads options for reward video: only a Finished result notifies the listener of
    /// WKVideoAdRequester.instance of a reward, while Failed and Skipped do nothing.
    /// </summary>
    ShowOptions option = new ShowOptions
    {
        resultCallback = (ShowResult showResult) =>
        {
            switch (showResult)
            {
                case ShowResult.Failed:
                    break;
                case ShowResult.Finished:
                    WKVideoAdRequester.instance.adListener.OnAdRewarded(null, null);
                    break;
                case ShowResult.Skipped:
                    break;
                default:
                    break;
            }
        }
    };


    /*
     * 有admob的对象传进来，没有的传null
     * 顺序是fbcpm1 fbcpm2 fbfill admobcpm1 admobcpm2 admobfill u3dcpm1
     */
    public WKAdContainer(string fbAdIdCPM1, string fbAdIdCPM2, string fbAdIdFill, string admobAdIdCPM1, string admobAdIdCPM2, string admobAdIdFill, string u3dAdIdCPM1)
    {
        // For the FB and Admob ids, a null or empty id makes that step's show return false, so the
        // waterfall moves on to the next step.
        this.fbAdIdCPM1 = fbAdIdCPM1;
        this.fbAdIdCPM2 = fbAdIdCPM2;
        this.fbAdIdFill = fbAdIdFill;
        this.admobAdIdCPM1 = admobAdIdCPM1;
        this.admobAdIdCPM2 = admobAdIdCPM2;
        this.admobAdIdFill = admobAdIdFill;
        this.u3dAdIdCPM1 = u3dAdIdCPM1;
    }

    /*
     *  展示插运页面广告
     */
    public bool showInterstitialAd(int mode)
    {
        // Without a listener a U3D step still shows, but no OnAdOpening is sent.
        bool isSuccess = showInterstitialAd(mode, null);

        return isSuccess;
    }

    public bool showInterstitialAd(int mode, WKAdListener wkU3dAdListener)
    {
        ShowLogTool.WriteInLogQueue("Before show InterstitialAdMap: " + InterstitialAdMap.Count);
        bool isSuccess = false;
        // When FB is disabled in config, FB steps are stripped before unpacking; for example 0x147
        // becomes 0x47 and is tried as Admob CPM1 and then U3D.
        if (!WKAdConfigManager.isFBEnabled())
        {
            mode = WKAdMode.removeFBAdsFromMode(mode);
        }
        List<int> orders = WKAdMode.getAdModeSequence(mode);
        // A 0 digit or an unknown step hits default and leaves isSuccess false, because a true
        // value from an earlier step would already have ended the loop.
        foreach (int adMode in orders)
        {
            switch (adMode)
            {
                case WKAdMode.Mode_FB_CPM1:
                    isSuccess = showInterstitialFBAd(fbAdIdCPM1);
                    break;
                case WKAdMode.Mode_FB_CPM2:
                    isSuccess = showInterstitialFBAd(fbAdIdCPM2);
                    break;
                case WKAdMode.Mode_FB_Fill:
                    isSuccess = showInterstitialFBAd(fbAdIdFill);
                    break;
                case WKAdMode.Mode_Admob_CPM1:
                    isSuccess = ShowInterstitialAdmobAd(admobAdIdCPM1);
                    break;
                case WKAdMode.Mode_Admob_CPM2:
                    isSuccess = ShowInterstitialAdmobAd(admobAdIdCPM2);
                    break;
                case WKAdMode.Mode_Admob_Fill:
                    isSuccess = ShowInterstitialAdmobAd(admobAdIdFill);
                    break;
                case WKAdMode.Mode_U3d_CPM1:
                    isSuccess = ShowInterstitialU3DAd(u3dAdIdCPM1, wkU3dAdListener);
                    break;
                default:
                    break;
            }
            if (isSuccess)
            {
                break;
            }
        }
        return isSuccess;
    }

    private bool showInterstitialFBAd(string placementId)
    {
        if (string.IsNullOrEmpty(placementId))
        {
            return false;
        }
        WKAdObj wkAdObj = null;
        ShowLogTool.WriteInLogQueue("FB InterstitialAdMap count: " + InterstitialAdMap.Count);
        ShowLogTool.WriteInLogQueue("FB InterstitialAdMap ad id: " + placementId);
        InterstitialAdMap.TryGetValue(placementId, out wkAdObj);
        ShowLogTool.WriteInLogQueue("wkAdObj: " + wkAdObj);
        // A missing entry, or one whose ad is null or older than 3540 seconds, counts as not
        // available; an expired entry is left in the map.
        if (wkAdObj == null || wkAdObj.isOverTime())
        {
            return false;
        }
        bool isSuccess = ((AudienceNetwork.InterstitialAd)wkAdObj.ad).Show();
        // The entry is removed after Show whatever Show returned, so a failed FB show still uses
        // up the cached ad.
        InterstitialAdMap.Remove(placementId);
        return isSuccess;
    }

    private bool ShowInterstitialAdmobAd(string adId)
    {
        ShowLogTool.WriteInLogQueue("ShowInterstitialAdmobAd");
        if (string.IsNullOrEmpty(adId))
        {
            ShowLogTool.WriteInLogQueue("ShowInterstitialAdmobAd: ad id is empty");
            return false;
        }
        WKAdObj wkAdObj = null;
        ShowLogTool.WriteInLogQueue("InterstitialAdMap count: " + InterstitialAdMap.Count);
        ShowLogTool.WriteInLogQueue("InterstitialAdMap ad id: " + adId);
        InterstitialAdMap.TryGetValue(adId, out wkAdObj);
        ShowLogTool.WriteInLogQueue(wkAdObj == null ? "Ad is null" : "Ad is not null");
        if (wkAdObj == null || wkAdObj.isOverTime())
        {
            ShowLogTool.WriteInLogQueue("ShowInterstitialAdmobAd: no ad in map");
            return false;
        }
        GoogleMobileAds.Api.InterstitialAd ad = (GoogleMobileAds.Api.InterstitialAd)wkAdObj.ad;
        // An ad that has not finished loading returns false and stays cached for a later attempt.
        if (!ad.IsLoaded())
        {
            return false;
        }
        ad.Show();
        InterstitialAdMap.Remove(adId);
        return true;
    }

    private bool ShowInterstitialU3DAd(string placementId, WKAdListener wkAdListener)
    {
        // No options are passed, so no result callback runs, and success only means that Show was
        // called.
        bool isSuccess = ShowU3DAd(placementId, null);
        if (isSuccess && wkAdListener != null)
        {
            wkAdListener.OnAdOpening(null, null);
        }
        return isSuccess;
    }

    private bool ShowU3DAd(string placementId, ShowOptions option)
    {
        if (!Advertisement.isSupported) // If the platform is not supported, do nothing
        {
            return false;
        }
        if (Advertisement.isShowing)  // if it's showing, do nothing
        {
            return false;
        }
        if (option == null)
        {
            Advertisement.Show(placementId);
        }
        else
        {
            Advertisement.Show(placementId, option);
        }
        // True is returned as soon as Show is called; Unity Ads reports the outcome later, and
        // only through the options callback if one was given.
        return true;
    }

    private bool ShowRewardVedioU3dAd(string placementId, ShowOptions u3dShowOptions)
    {
        // Options from the caller take precedence, and null falls back to the option field, whose
        // Finished callback grants the reward.
        bool isSuccess = ShowU3DAd(placementId, u3dShowOptions ?? option);
        return isSuccess;
    }

    private bool showRewardVedioFBAd(string placementId)
    {
        if (string.IsNullOrEmpty(placementId))
        {
            return false;
        }
        WKVedioAdObj wkAdObj = null;
        ShowLogTool.WriteInLogQueue("FB RewardVedio Map count: " + FBVedioAdMap.Count);
        ShowLogTool.WriteInLogQueue("FB RewardVedio Map ad id: " + placementId);
        FBVedioAdMap.TryGetValue(placementId, out wkAdObj);
        ShowLogTool.WriteInLogQueue("wkAdObj: " + wkAdObj);
        if (wkAdObj == null || wkAdObj.isOverTime())
        {
            return false;
        }
        AudienceNetwork.RewardedVideoAd ad = (AudienceNetwork.RewardedVideoAd)wkAdObj.ad;
        bool isSuccess = ad.Show();
        // As on the interstitial path, the cache entry is dropped once Show has been called, even
        // if Show returned false.
        FBVedioAdMap.Remove(placementId);
        return isSuccess;
    }

    private bool ShowRewardVedioAdmobAd(string adId)
    {
        ShowLogTool.WriteInLogQueue("ShowRewardVedioAdmobAd");
        if (string.IsNullOrEmpty(adId))
        {
            ShowLogTool.WriteInLogQueue("ShowRewardVedioAdmobAd: ad id is empty");
            return false;
        }
        // adId is checked only for emptiness; what shows is whatever the shared RewardBasedVideoAd
        // instance has loaded, so all three Admob steps try the same ad.
        RewardBasedVideoAd ad = RewardBasedVideoAd.Instance;
        if (ad == null || !ad.IsLoaded())
        {
            return false;
        }
        ad.Show();
        return true;
    }

    /*
     *  展示视频广告
     */
    public bool showRewardVedioAd(int mode, ShowOptions u3dShowOptions)
    {
        bool isSuccess = false;
        // The mode is used as given, with no FB filtering, and u3dShowOptions reaches only the U3D
        // step.
        List<int> orders = WKAdMode.getAdModeSequence(mode);
        foreach (int adMode in orders)
        {
            switch (adMode)
            {
                case WKAdMode.Mode_FB_CPM1:
                    isSuccess = showRewardVedioFBAd(fbAdIdCPM1);
                    break;
                case WKAdMode.Mode_FB_CPM2:
                    isSuccess = showRewardVedioFBAd(fbAdIdCPM2);
                    break;
                case WKAdMode.Mode_FB_Fill:
                    isSuccess = showRewardVedioFBAd(fbAdIdFill);
                    break;
                case WKAdMode.Mode_Admob_CPM1:
                    isSuccess = ShowRewardVedioAdmobAd(admobAdIdCPM1);
                    break;
                case WKAdMode.Mode_Admob_CPM2:
                    isSuccess = ShowRewardVedioAdmobAd(admobAdIdCPM2);
                    break;
                case WKAdMode.Mode_Admob_Fill:
                    isSuccess = ShowRewardVedioAdmobAd(admobAdIdFill);
                    break;
                case WKAdMode.Mode_U3d_CPM1:
                    isSuccess = ShowRewardVedioU3dAd(u3dAdIdCPM1, u3dShowOptions);
                    break;
                default:
                    break;
            }
            if (isSuccess)
            {
                break;
            }
        }
        return isSuccess;
    }
}
