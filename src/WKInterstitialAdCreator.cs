/*
 * Builds interstitial ads for AdMob and Audience Network and keeps loaded ones in the shared
 * WKAdContainer.InterstitialAdMap, keyed by ad unit or placement id. Each create method first
 * returns a cached ad that is not over time. Otherwise it drops the entry and builds a new ad with
 * its callbacks wired, without loading it, so the caller loads the ad it gets. A load stores the
 * ad in the map, and a failed load starts loading nextAdObj, so ads passed as nextAdObj form a
 * fallback chain. Showing an ad removes it from the map, closing it releases it, and
 * DestroyWhenExist releases and clears everything.
 */
using AudienceNetwork;
using GoogleMobileAds.Api;
using InterstitialAd = GoogleMobileAds.Api.InterstitialAd;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WKInterstitialAdCreator {

    /// <summary>
    /// Creates the ad.
    /// </summary>
    /// <returns>The ad.</returns>
    /// <param name="gameObject">Game object.</param>
    public InterstitialAd CreateAdmobAd(GameObject gameObject, string adUnitId, object nextAdObj = null) {

        // For an empty id the caller gets null instead of an ad, and nothing is cached or logged
        // beyond this message.
        if (string.IsNullOrEmpty(adUnitId)) {
            ShowLogTool.WriteInLogQueue("AdUnitId is empty or null");
            return null;
        }

        WKAdObj wkAdObj;
        WKAdContainer.InterstitialAdMap.TryGetValue(adUnitId, out wkAdObj);
        // A cached ad that is not over time is returned as is, without new callbacks; a stale or
        // missing entry is removed so the id gets a fresh ad.
        if (wkAdObj != null && !wkAdObj.isOverTime()) {
            ShowLogTool.WriteInLogQueue("wkAdObj still exists");
            return (InterstitialAd)wkAdObj.ad;
        } else {
            WKAdContainer.InterstitialAdMap.Remove(adUnitId);
        }

        ShowLogTool.WriteInLogQueue("ADMOBadUnitId   is    ==>" +adUnitId);
        InterstitialAd interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += delegate (object sender, EventArgs args) {
            ShowLogTool.WriteInLogQueue("Admob request success");
            // The entry is written only after a successful load, so this method adds only loaded
            // ads to the map.
            WKAdObj adObj = new WKAdObj(interstitial);
            WKAdContainer.InterstitialAdMap[adUnitId] = adObj;
        };
        // Called when an ad request failed to load.  
        interstitial.OnAdFailedToLoad += delegate (object sender, AdFailedToLoadEventArgs args) {
            ShowLogTool.WriteInLogQueue("Admob request fail：" + args.Message);
            // With no nextAdObj the failure ends here and nothing is retried.
            if (nextAdObj == null) {
                return;
            }
            // Bare InterstitialAd is the GoogleMobileAds type through the using alias, so the two
            // branches tell the two SDKs apart; an Audience Network fallback is registered to
            // gameObject before it loads.
            if (nextAdObj is InterstitialAd) {
                // Create an empty ad request.
                AdRequest request = new AdRequest.Builder().Build();
                ((InterstitialAd)nextAdObj).LoadAd(request);
            } else if (nextAdObj is AudienceNetwork.InterstitialAd) {
                AudienceNetwork.InterstitialAd tmpInterstitialAd = ((AudienceNetwork.InterstitialAd)nextAdObj);
                tmpInterstitialAd.Register(gameObject);
                tmpInterstitialAd.LoadAd();
            }
        };
        // Called when an ad is shown.
        interstitial.OnAdOpening += delegate (object sender, EventArgs args) {
            ShowLogTool.WriteInLogQueue("HandleAdOpened event received");
            if (interstitial != null) {
                // Searches the map by value rather than by key, skipping null entries and empty
                // keys.
                foreach (var item in WKAdContainer.InterstitialAdMap) {
                    if (item.Value == null || item.Value.ad == null) {
                        continue;
                    }
                    string key = item.Key;
                    if (string.IsNullOrEmpty(item.Key)) {
                        continue;
                    }
                    if (interstitial.Equals(item.Value.ad)) {
                        // Leaving the loop immediately after Remove avoids enumerating the map
                        // after it has changed.
                        WKAdContainer.InterstitialAdMap.Remove(key);
                        break;
                    }
                }
            }
        };
        // Called when the ad is closed.
        interstitial.OnAdClosed += delegate (object sender, EventArgs args) {
            ShowLogTool.WriteInLogQueue("HandleAdClosed event received");
            if (interstitial != null) {
                // Closing destroys the ad, and its cache entry was already dropped at opening, so
                // showing again needs a new create call.
                interstitial.Destroy();
            }
        };
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += delegate (object sender, EventArgs args) {
            ShowLogTool.WriteInLogQueue("HandleAdLeavingApplication event received");
        };
        ShowLogTool.WriteInLogQueue("Admob interstitial created success");
        return interstitial;
    }
    public AudienceNetwork.InterstitialAd createFBAd(GameObject gameObject, string placementId, object nextAdObj = null) {

        ShowLogTool.WriteInLogQueue("" + nextAdObj);

        if (string.IsNullOrEmpty(placementId)) {
            ShowLogTool.WriteInLogQueue("PlacementId is empty or null");
            return null;
        }

        WKAdObj wkAdObj;
        WKAdContainer.InterstitialAdMap.TryGetValue(placementId, out wkAdObj);
        // Same cache rule as CreateAdmobAd, keyed by placement id.
        if (wkAdObj != null && !wkAdObj.isOverTime()) {
            return (AudienceNetwork.InterstitialAd)wkAdObj.ad;
        } else {
            WKAdContainer.InterstitialAdMap.Remove(placementId);
        }
        ShowLogTool.WriteInLogQueue("" + wkAdObj);
        AudienceNetwork.InterstitialAd interstitialAd = new AudienceNetwork.InterstitialAd(placementId);
        ShowLogTool.WriteInLogQueue("" + placementId);
        // Registered with gameObject before the callbacks are set and before the caller loads it,
        // matching how fallbacks are registered before LoadAd.
        interstitialAd.Register(gameObject);

        interstitialAd.InterstitialAdDidLoad = delegate () {
            ShowLogTool.WriteInLogQueue("FB Interstitial ad loaded.");
            // Stored only after loading; the key is placementId, which the impression handler
            // later reads back as PlacementId.
            WKAdContainer.InterstitialAdMap[placementId] = new WKAdObj(interstitialAd);
        };

        interstitialAd.InterstitialAdDidFailWithError = delegate (string error) {
            ShowLogTool.WriteInLogQueue("FB Interstitial ad failed to load with error: " + error);
            if (nextAdObj == null) {
                return;
            }
            // Same fallback rule as the AdMob failure handler: an AdMob ad gets an empty request,
            // an Audience Network ad is registered and then loaded.
            if (nextAdObj is InterstitialAd) {
                // Create an empty ad request.
                AdRequest request = new AdRequest.Builder().Build();
                ((InterstitialAd)nextAdObj).LoadAd(request);
            } else if (nextAdObj is AudienceNetwork.InterstitialAd) {
                AudienceNetwork.InterstitialAd tmpInterstitialAd = ((AudienceNetwork.InterstitialAd)nextAdObj);
                tmpInterstitialAd.Register(gameObject);
                tmpInterstitialAd.LoadAd();
            }

        };

        interstitialAd.InterstitialAdWillLogImpression = delegate () {
            ShowLogTool.WriteInLogQueue("Interstitial ad logged impression.");
            if (interstitialAd != null) {
                // Removal happens at the impression, the Audience Network counterpart of AdMob's
                // opening event, so a shown ad is not returned again from the cache.
                WKAdContainer.InterstitialAdMap.Remove(interstitialAd.PlacementId);
            }
        };


        interstitialAd.InterstitialAdDidClick = delegate () {
            ShowLogTool.WriteInLogQueue("Interstitial ad clicked.");
        };

        interstitialAd.InterstitialAdDidClose = delegate () {
            ShowLogTool.WriteInLogQueue("Interstitial ad close.");
            if (interstitialAd != null) {
                interstitialAd.Dispose();
            }
        };

        return interstitialAd;
    }

    /// <summary>
    /// Destroies the when exist.
    /// </summary>
    public static void DestroyWhenExist() {
        ShowLogTool.WriteInLogQueue("Before destroy InterstitialAdMap: " + WKAdContainer.InterstitialAdMap.Count);
        // Releases each ad with its own SDK call, Dispose for Audience Network and Destroy for
        // AdMob, skipping null entries.
        foreach (var item in WKAdContainer.InterstitialAdMap) {
            if (item.Value != null && item.Value.ad != null) {
                if (item.Value.ad is AudienceNetwork.InterstitialAd) {
                    ((AudienceNetwork.InterstitialAd)item.Value.ad).Dispose();

                } else if (item.Value.ad is GoogleMobileAds.Api.InterstitialAd) {
                    ((GoogleMobileAds.Api.InterstitialAd)item.Value.ad).Destroy();
                }
            }
        }
        // Cleared after the loop rather than inside it, so the map is not changed while it is
        // being enumerated.
        WKAdContainer.InterstitialAdMap.Clear();
        ShowLogTool.WriteInLogQueue("After destroy InterstitialAdMap: " + WKAdContainer.InterstitialAdMap.Count);
    }
}
