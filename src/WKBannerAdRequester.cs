/*
 * Requests an AdMob bottom banner through a chain of layers, trying each layer's ad id in turn
 * until one loads. getBanner_Admob_Admob builds a two-stage list from two ids, replaces any
 * earlier static instance and calls requestAd, which dispatches on the layer type. requestAdmob
 * destroys the current banner, then creates and loads a new BannerView. A failed load advances
 * currentLayer along nextStage and retries, while a successful load resets currentLayer to the
 * first layer. The static instance holds the one live requester and its banner.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// WKBannerAdRequester像WKInterstitialAdRequester一样request后决定下一步.
/// 目前使用Admob.
/// </summary>
public class WKBannerAdRequester {

    /// <summary>
    /// Live banner of this requester; destroy() hides it, destroys it and sets it to null.
    /// </summary>
    private BannerView bannerView;
    private List<Layer> layerList;
    /// <summary>
    /// Layer now being tried; once it is null, requestAd does nothing.
    /// </summary>
    private Layer currentLayer;
    /// <summary>
    /// Single active requester; both destroy() and getBanner_Admob_Admob act on it.
    /// </summary>
    private static WKBannerAdRequester instance;

    private WKBannerAdRequester(List<Layer> layerList) {
        if (layerList == null || layerList.Count == 0) {
            ShowLogTool.WriteInLogQueue("Stage list should not be empty");
            throw new Exception("Stage list should not be empty");
        }
        this.layerList = layerList;
        currentLayer = layerList[0];
    }

    public void requestAd() {
        if (currentLayer == null) {
            return;
        }

        if (currentLayer is AdmobStage) {
            ShowLogTool.WriteInLogQueue("request Admob banner");
            requestAdmob(currentLayer.adId);
        } else if (currentLayer is FbStage) {
            ShowLogTool.WriteInLogQueue("request fb banner");
        } else {
            ShowLogTool.WriteInLogQueue("Unknown banner stage type!!!");
        }
    }

    /// <summary>
    /// Destroy Banner 釋放記憶
    /// </summary>
    public static void destroy() {
        // Both null checks let destroy run before any banner exists, or twice in a row.
        if (instance != null && instance.bannerView != null) {
            instance.bannerView.Hide();
            instance.bannerView.Destroy();
            instance.bannerView = null;
        }
    }

    /// <summary>
    /// call this static function to request banner
    /// </summary>
    public static void getBanner_Admob_Admob() {
        List<Layer> layerList = getAdmobAdmobtLayerList(WKAdIds.admobCPM1_4, WKAdIds.admobFill_4);

        if (instance != null) {
            destroy();
        }

        // instance is assigned before requestAd because requestAdmob calls the static destroy(),
        // which works on instance, to drop the previous banner.
        instance = new WKBannerAdRequester(layerList);
        instance.requestAd();
    }

    public static List<Layer> getAdmobAdmobtLayerList(string adUnitIdCpm, string adUnitIdFill) {
        AdmobStage admobStage1 = new AdmobStage(0, adUnitIdCpm);
        AdmobStage admobStage2 = new AdmobStage(0, adUnitIdFill);
        // Only the CPM stage links onward; it falls back to the fill stage, and admobStage2 gets
        // no nextStage here.
        admobStage1.nextStage = admobStage2;
        return new List<Layer>() { admobStage1, admobStage2 };
    }

    private void requestAdmob(string adUnitId) {
        // An empty id skips straight to the next stage; for example, an empty CPM id makes the
        // fill id the first one requested.
        if (string.IsNullOrEmpty(adUnitId)) {
            currentLayer = currentLayer.nextStage;
            requestAd();
            return;
        }

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Releases the banner from the previous attempt, so a retry after a failure does not stack
        // a second banner.
        destroy();
        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        //Listeners
        bannerView.OnAdLoaded -= HandleOnAdLoaded;
        // Removing each handler before adding it keeps exactly one subscription per event.
        bannerView.OnAdLoaded += HandleOnAdLoaded;

        bannerView.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;

        bannerView.OnAdOpening -= HandleOnAdOpened;
        bannerView.OnAdOpening += HandleOnAdOpened;

        bannerView.OnAdClosed -= HandleOnAdClosed;
        bannerView.OnAdClosed += HandleOnAdClosed;

        bannerView.OnAdLeavingApplication -= HandleOnAdLeavingApplication;
        bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, EventArgs args) {
        ShowLogTool.WriteInLogQueue("Banner HandleAdLoaded");

        // Resets to the first layer so the next request starts again from the CPM id.
        currentLayer = layerList[0];
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        ShowLogTool.WriteInLogQueue("Banner HandleFailedToReceiveAd: " + args.Message);
        // Advance the chain; with the two-stage list, a CPM failure moves to the fill stage and
        // requests it.
        currentLayer = currentLayer.nextStage;

        if (currentLayer == null) {
            ShowLogTool.WriteInLogQueue("Banner currentStage == null");
            return;
        }
        if (currentLayer is AdmobStage) {
            ShowLogTool.WriteInLogQueue("Banner fail, go to admobAdRequest");
            requestAdmob(currentLayer.adId);
        } else if (currentLayer is FbStage) {
            ShowLogTool.WriteInLogQueue("Banner fail, go to fbAdRequest");
        } else {
            ShowLogTool.WriteInLogQueue("Banner fail, unknow stage, stop!!!");
        }
    }

    public void HandleOnAdOpened(object sender, EventArgs args) {
        ShowLogTool.WriteInLogQueue("Banner HandleAdOpened");
    }

    public void HandleOnAdClosed(object sender, EventArgs args) {
        ShowLogTool.WriteInLogQueue("Banner HandleAdClosed");
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args) {
        ShowLogTool.WriteInLogQueue("Banner HandleAdLeavingApplication");
    }
}
