/*
 * Loads one interstitial by walking a list of layers, each an AdMob or Audience Network stage with
 * an ad id. requestAd dispatches on the type of currentLayer. Each request method skips to
 * nextStage on an empty id, returns early when a fresh ad for that id is already cached in
 * WKAdContainer.InterstitialAdMap, and otherwise creates and loads an ad. A failed load disposes
 * the ad, advances currentLayer and calls requestAd again, so adListener hears OnAdFailedToLoad
 * only after the last layer fails. Loaded ads are cached by id, removed when shown and released
 * when closed.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;

/// <summary>
/// <para>request ad at fixed interval</para>
/// <para>Review:non-static; can add and remove adListener; dispose when failed</para>
/// </summary>
public class WKInterstitialAdRequester {

	/// <summary>
	/// Optional; every callback checks it for null, and the request methods reassign it from their
	/// argument.
	/// </summary>
	public WKAdListener adListener;
	private GameObject gameObject;
	public List<Layer> layerList;
	/// <summary>
	/// Shared by every callback of this requester; callbacks read it when they fire, not when they
	/// were wired.
	/// </summary>
	public Layer currentLayer;

	/// <param name="gameObject"></param>
	/// <param name="layerList">indicate each layer</param>
	/// <param name="adListener"></param>
	public WKInterstitialAdRequester(GameObject gameObject, List<Layer> layerList, WKAdListener adListener) {
		this.adListener = adListener;
		// An empty list is rejected because currentLayer starts at layerList[0].
		if (layerList == null || layerList.Count == 0) {
			ShowLogTool.WriteInLogQueue("Layer list should not be empty");
			throw new Exception("Layer list should not be empty");
		}
		this.layerList = layerList;
		currentLayer = layerList[0];
		this.gameObject = gameObject;
	}

	public WKInterstitialAdRequester(GameObject gameObject, List<Layer> layerList) : this(gameObject, layerList, null) { }

	public void requestAd() {


		// Reached past the last layer, for example when every id is empty; adListener is told
		// nothing in that case.
		if (currentLayer == null) {
			ShowLogTool.WriteInLogQueue("currentLayer == null, last requestAd");
			return;
		}

		if (currentLayer is AdmobStage) {
			ShowLogTool.WriteInLogQueue("admobAdRequest");
			admobAdRequest(adListener);
		} else if (currentLayer is FbStage) {
			ShowLogTool.WriteInLogQueue("fbAdRequest");
			fbAdRequest(adListener);
		} else {
			ShowLogTool.WriteInLogQueue("Unknown stage type!!!");
		}
	}






	private void admobAdRequest(WKAdListener adListener) {

		string adUnitId = currentLayer.adId;

		ShowLogTool.WriteInLogQueue("admobAdRequest " + adUnitId);

		// An empty id moves on without a network call: with layers [AdMob with empty id, FB with
		// an id], the FB placement is requested next.
		if (string.IsNullOrEmpty(adUnitId)) {
			ShowLogTool.WriteInLogQueue("AdUnitId is empty or null");
			currentLayer = currentLayer.nextStage;
			requestAd();
			return;
		}

		WKAdObj wkAdObj;
		WKAdContainer.InterstitialAdMap.TryGetValue(adUnitId, out wkAdObj);
		// A cached fresh ad ends the request quietly, and adListener.OnAdLoaded is not called
		// again for it.
		if (wkAdObj != null && !wkAdObj.isOverTime()) {
			ShowLogTool.WriteInLogQueue("Admob ad exists");
			return;
		}

		this.adListener = adListener;

		InterstitialAd admobInterstitialAd = new InterstitialAd(adUnitId);
		// Called when an ad request has successfully loaded.
		admobInterstitialAd.OnAdLoaded += delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue("Admob request success");
			WKAdObj adObj = new WKAdObj(admobInterstitialAd);
			WKAdContainer.InterstitialAdMap[adUnitId] = adObj;
			if (this.adListener != null) {
				// currentLayer changes only on failure, so this reports the id that loaded; it
				// also stays on this layer, so a later requestAd starts here, not at layerList[0].
				this.adListener.OnAdLoaded(sender, currentLayer.adId);
			}
		};
		// Called when an ad request failed to load.  
		admobInterstitialAd.OnAdFailedToLoad += delegate (object sender, AdFailedToLoadEventArgs args) {
			ShowLogTool.WriteInLogQueue("Admob request fail：" + args.Message);
			// The failed ad is destroyed before moving on, and failedAdUnitId is read before
			// currentLayer advances, so the listener gets the id that actually failed.
			admobInterstitialAd.Destroy();
			string failedAdUnitId = currentLayer.adId;
			currentLayer = currentLayer.nextStage;
			if (currentLayer == null) {
				ShowLogTool.WriteInLogQueue("currentStage == null");
				if (this.adListener != null) {
					this.adListener.OnAdFailedToLoad(sender, failedAdUnitId, args.Message);
				}
				return;
			}

			requestAd();
		};
		// Called when an ad is shown.
		admobInterstitialAd.OnAdOpening += delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue("Admob ad opening");
			// Dropped from the cache when shown, so the next request for this id builds a new ad.
			WKAdContainer.InterstitialAdMap.Remove(adUnitId);
			if (this.adListener != null) {
				this.adListener.OnAdOpening(sender, args);
			}
		};
		// Called when the ad is closed.
		admobInterstitialAd.OnAdClosed += delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue("Admob closed");
			if (this.adListener != null) {
				this.adListener.OnAdClosed(sender, args);
			}
			// Closing first notifies the listener, then destroys the ad.
			if (admobInterstitialAd != null)
				admobInterstitialAd.Destroy();
		};
		// Called when the ad click caused the user to leave the application.
		admobInterstitialAd.OnAdLeavingApplication += delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue("admob OnAdLeavingApplication");
		};
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		admobInterstitialAd.LoadAd(request);
	}


	private void fbAdRequest(WKAdListener adListener) {

		string placementId = currentLayer.adId;
		ShowLogTool.WriteInLogQueue("fbAdRequest " + placementId);
		if (string.IsNullOrEmpty(placementId)) {
			ShowLogTool.WriteInLogQueue("FB placementId is empty or null");
			currentLayer = currentLayer.nextStage;
			requestAd();
			return;
		}

		WKAdObj wkAdObj;
		WKAdContainer.InterstitialAdMap.TryGetValue(placementId, out wkAdObj);
		if (wkAdObj != null && !wkAdObj.isOverTime()) {
			ShowLogTool.WriteInLogQueue("FB ad exists");
			return;
		}

		this.adListener = adListener;

		AudienceNetwork.InterstitialAd fbInterstitialAd = new AudienceNetwork.InterstitialAd(placementId);

		// The placement is registered with the requester's GameObject before loading.
		fbInterstitialAd.Register(gameObject);

		fbInterstitialAd.InterstitialAdDidLoad = delegate () {
			ShowLogTool.WriteInLogQueue("FB ad loaded.");
			WKAdContainer.InterstitialAdMap[placementId] = new WKAdObj(fbInterstitialAd);

			if (this.adListener != null) {
				// Audience Network callbacks carry no sender, so null is passed where AdMob passes
				// its sender.
				this.adListener.OnAdLoaded(null, currentLayer.adId);
			}
		};

		fbInterstitialAd.InterstitialAdDidFailWithError = delegate (string error) {
			ShowLogTool.WriteInLogQueue("FB ad failed: " + error);
			// Mirrors the AdMob failure path: dispose, remember the failing id, advance, and
			// report only when no layer is left.
			fbInterstitialAd.Dispose();
			string failedAdUnitId = currentLayer.adId;
			currentLayer = currentLayer.nextStage;
			if (currentLayer == null) {
				if (this.adListener != null) {
					this.adListener.OnAdFailedToLoad(null, failedAdUnitId, error);
				}
				return;
			}

			requestAd();
		};

		fbInterstitialAd.InterstitialAdWillLogImpression = delegate () {
			ShowLogTool.WriteInLogQueue("FB ad impression.");
			if (fbInterstitialAd != null) {
				// The impression plays the role of AdMob's opening: the cache entry is removed and
				// adListener.OnAdOpening is called with null arguments.
				WKAdContainer.InterstitialAdMap.Remove(fbInterstitialAd.PlacementId);
			}
			if (this.adListener != null) {
				this.adListener.OnAdOpening(null, null);
			}
		};

		fbInterstitialAd.InterstitialAdDidClick = delegate () {
			ShowLogTool.WriteInLogQueue("Interstitial ad clicked.");
		};

		fbInterstitialAd.InterstitialAdDidClose = delegate () {
			ShowLogTool.WriteInLogQueue("Interstitial ad close.");
			if (this.adListener != null) {
				this.adListener.OnAdClosed(null, null);
			}
			if (fbInterstitialAd != null) {
				fbInterstitialAd.Dispose();
			}
		};

		fbInterstitialAd.LoadAd();
	}

	/// <summary>
	/// Destroies the when exist.
	/// </summary>
	public static void DestroyWhenExist() {

		ShowLogTool.WriteInLogQueue("Before destroy InterstitialAdMap: " + WKAdContainer.InterstitialAdMap.Count);

		// Releases every cached ad from either SDK, then empties the map, including ads cached by
		// WKInterstitialAdCreator, since both classes use the same map.
		foreach (var item in WKAdContainer.InterstitialAdMap) {
			if (item.Value != null && item.Value.ad != null) {
				if (item.Value.ad is AudienceNetwork.InterstitialAd) {
					((AudienceNetwork.InterstitialAd)item.Value.ad).Dispose();

				} else if (item.Value.ad is GoogleMobileAds.Api.InterstitialAd) {
					((GoogleMobileAds.Api.InterstitialAd)item.Value.ad).Destroy();
				}
			}
		}
		WKAdContainer.InterstitialAdMap.Clear();
		ShowLogTool.WriteInLogQueue("After destroy InterstitialAdMap: " + WKAdContainer.InterstitialAdMap.Count);
	}
}
