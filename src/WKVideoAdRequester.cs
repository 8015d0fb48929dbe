/*
 * Requests one rewarded video by walking a chain of Layer stages, each naming a network and an ad
 * id. It moves to nextStage when an id is empty, AdMob is busy or a load fails, and stops when an
 * ad loads, a cached FB ad is found, or the chain runs out. createInstance must run first, since
 * it builds or reuses the single static instance and sets the start stage and listener. Platform
 * callbacks update the static Admob_STATUS and WKAdContainer.FBVedioAdMap and forward to the WK
 * listener.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using AudienceNetwork;
using System.Collections.Generic;
using UnityEngine.Advertisements;



public class WKVideoAdRequester
{
	/// <summary>
	/// Stage List
	/// </summary>
	public List<Layer> stageList;
	/// <summary>
	/// Current stage
	/// </summary>
	public Layer currentStage;

	private GoogleMobileAds.Api.RewardBasedVideoAd admobRewardVideo;
	/// <summary>
	/// WK创建的AdListener，和平台AdListener事件不同
	/// </summary>
	public WKRewardVedioAdListener adListener;

	private AudienceNetwork.RewardedVideoAd fbRewardVideo;
	/// <summary>
	/// Set false on FB load and true on FB close, so an activity destroyed before a close can be
	/// told apart.
	/// </summary>
	private bool isFBAdClosed;

	/// <summary>
	/// Static, so AdMob state is shared across createInstance calls. Loaded, Loading and Impressed
	/// make admobAdRequest skip to the next stage, while Closed, Rewarded and NotLoad allow a new
	/// load.
	/// </summary>
	public static AdStatus Admob_STATUS = AdStatus.NotLoad;

	private GameObject gameObject;
	public static WKVideoAdRequester instance;

	public enum AdStatus
	{
		NotLoad = 1,
		Loaded = 2,
		Loading = 3,
		Impressed = 4,
		Closed = 5,
		Rewarded = 6
	}


	private WKVideoAdRequester ()
	{
		// The AdMob object is the platform's shared instance, fetched here and again in
		// admobAdRequest if the field is null.
		admobRewardVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
	}

	public static WKVideoAdRequester createInstance (GameObject gameObject, List<Layer> stageList)
	{
		return createInstance (gameObject, stageList, null);
	}


	public static WKVideoAdRequester createInstance (GameObject gameObject, List<Layer> stageList, WKRewardVedioAdListener adListener)
	{
		// Reuses the existing instance. The stage check runs after the instance exists, so an
		// empty list throws but leaves the instance with its earlier fields.
		if (instance == null) {
			instance = new WKVideoAdRequester ();
		}

		if (stageList == null || stageList.Count == 0) {
			ShowLogTool.WriteInLogQueue ("Stage list should not be empty");
			throw new Exception ("Stage list should not be empty");
		}

		instance.gameObject = gameObject;
		instance.stageList = stageList;
		// Every call restarts at the first stage and replaces the listener, with null when the
		// two-argument overload is used.
		instance.currentStage = stageList [0];
		instance.adListener = adListener;

		return instance;
	}

	public void requestAd ()
	{
		// Null means every stage has been tried or skipped, so nothing is requested and the
		// listener is not told.
		if (currentStage == null) {
			ShowLogTool.WriteInLogQueue ("currentStage == null, last requestAd");
			return;
		}
		if (currentStage is AdmobStage) {
			ShowLogTool.WriteInLogQueue ("admobAdRequest");
			admobAdRequest (adListener);
		} else if (currentStage is FbStage) {
			ShowLogTool.WriteInLogQueue ("fbAdRequest");
			fbAdRequest (adListener);
		} else {
			ShowLogTool.WriteInLogQueue ("Unknown stage type!!!");
		}
	}

	public void setAdListener (WKRewardVedioAdListener adListener)
	{
		this.adListener = adListener;
	}

	public delegate void AdmobAdLoaded (object sender, EventArgs args);

	public delegate void AdmobAdFailedToLoad (object sender, AdFailedToLoadEventArgs args);

	public delegate void AdmobAdRewarded (object sender, Reward args);

	public delegate void AdmobAdClosed (object sender, EventArgs args);

//ad callback action
	public void AdmobHandleRewardVideoLoaded (object sender, EventArgs args)
	{
		ShowLogTool.WriteInLogQueue ("AdmobHandleRewardVideoLoaded event received");
		ShowLogTool.WriteInLogQueue ("Success " + currentStage.ToString () + ": " + currentStage.stageId);
		Admob_STATUS = AdStatus.Loaded;
		if (adListener != null) {
			adListener.OnAdLoaded (sender, currentStage.adId);
		}
	}

	public void FBHandleRewardVideoLoaded ()
	{
		ShowLogTool.WriteInLogQueue ("FBHandleRewardVideoLoaded event received");
		ShowLogTool.WriteInLogQueue ("Success " + currentStage.ToString () + ": " + currentStage.stageId);
		isFBAdClosed = false;
		// Caches under the stage's ad id, which is the placement id fbAdRequest used, so a later
		// request for it returns early.
		WKAdContainer.FBVedioAdMap [currentStage.adId] = new WKVedioAdObj(fbRewardVideo);

		if (adListener != null) {
			//FB广告没有sender
			adListener.OnAdLoaded (null, currentStage.adId);
		}
	}

	public void AdmobHandleRewardVideoClosed (object sender, EventArgs args)
	{
		ShowLogTool.WriteInLogQueue ("AdmobHandleRewardVideoClosed event received");
		//表示一次广告显示周期结束
		Admob_STATUS = AdStatus.Closed;
		if (adListener != null) {
			adListener.OnAdClosed (sender, null);
		}
	}

	public void AdmobHandleRewardVideoOpened (object sender, EventArgs args)
	{
		ShowLogTool.WriteInLogQueue ("AdmobHandleRewardVideoOpened event received");
		Admob_STATUS = AdStatus.Impressed;
		if (adListener != null) {
			adListener.OnAdOpening (sender, null);
		}
	}

	public void FBHandleRewardVideoClose ()
	{
		ShowLogTool.WriteInLogQueue ("FBHandleRewardVideoClose event received");
		isFBAdClosed = true;
		if (adListener != null) {
			adListener.OnAdClosed (null, null);
		}
	}

	public void FBHandleVideoAdActivityDestroyed ()
	{
		if (!isFBAdClosed) {
			ShowLogTool.Log ("Rewarded video activity destroyed without being closed first.");
			ShowLogTool.Log ("Game should resume. User should not get a reward.");
		}
	}

	public void FBHandleRewardVideoClick ()
	{
		ShowLogTool.WriteInLogQueue ("FBHandleRewardVideoClick event received");
	}

	public void FBHandleRewardVideoImpress ()
	{
		ShowLogTool.WriteInLogQueue ("FBHandleRewardVideoImpress event received");
		if (fbRewardVideo != null) {
			// Drops the cached entry once shown, so the next fbAdRequest for this placement builds
			// and loads a new ad instead of returning early.
			WKAdContainer.FBVedioAdMap.Remove (fbRewardVideo.PlacementId);
		}
	}

	public void AdmobHandleRewardVideoFailedToLoad (object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
	{
		ShowLogTool.WriteInLogQueue ("AdmobHandleRewardVideoFailedToLoad event received with message: " + args.Message);
		ShowLogTool.WriteInLogQueue (args.Message);
		ShowLogTool.WriteInLogQueue ("Fail " + currentStage.ToString () + ": " + currentStage.stageId);

		Admob_STATUS = AdStatus.NotLoad;

		string lastStageAdId = currentStage.adId;
		// Moves to the next stage. Example with S1 AdMob then S2 FB: S1 fails, currentStage
		// becomes S2 and requestAd calls fbAdRequest. If S2 fails, currentStage becomes null and
		// the listener gets S2's ad id with the error.
		currentStage = currentStage.nextStage;
		if (currentStage == null) {
			ShowLogTool.WriteInLogQueue ("currentStage == null");
			if (adListener != null) {
				//pass in the last AdId
				adListener.OnAdFailedToLoad (sender, lastStageAdId, args.Message);
			}
			return;
		}

		requestAd ();
	}

	public void FBHandleRewardVideoFailedToLoad (string error)
	{
		ShowLogTool.WriteInLogQueue ("FB FBHandleRewardVideoFailedToLoad event received with message: " + error);
		ShowLogTool.WriteInLogQueue ("Fail " + currentStage.ToString () + ": " + currentStage.stageId);
		string lastStageAdId = currentStage.adId;
		// Advances the same way as the AdMob failure handler, without touching Admob_STATUS.
		currentStage = currentStage.nextStage;
		if (currentStage == null) {
			if (adListener != null) {
				//pass in the last AdId
				adListener.OnAdFailedToLoad (null, lastStageAdId, error);
			}
			return;
		}
		requestAd ();
	}

	public void AdmobHandleRewardVideoRewarded (object sender, Reward args)
	{
		// Marks the cycle as rewarded, which lets the next admobAdRequest load again.
		Admob_STATUS = AdStatus.Rewarded;
		string type = args.Type;
		double amount = args.Amount;
		ShowLogTool.WriteInLogQueue ("AdmobHandleRewardVideoRewarded event received for " + amount.ToString () + " " + type);
		if (adListener != null) {
			adListener.OnAdRewarded (sender, new WKReward (args));
		}
	}

	public void FBHandleRewardVideoRewarded ()
	{
		ShowLogTool.WriteInLogQueue ("FB FBHandleRewardVideoRewarded event received");
		if (adListener != null) {
			adListener.OnAdRewarded (null, null);
		}
	}

	public void AdmobHandleRewardVideoLeftApplication (object sender, System.EventArgs args)
	{
		// Leaving the app resets to NotLoad, which also allows a new load.
		Admob_STATUS = AdStatus.NotLoad;
		ShowLogTool.WriteInLogQueue ("AdmobHandleRewardVideoLeftApplication event received");
	}

	public void admobAdRequest (WKRewardVedioAdListener adListener)
	{
		string adUnitId = currentStage.adId;

		ShowLogTool.WriteInLogQueue ("admobAdRequest " + adUnitId);

		// An empty id skips to the next stage. At the end of the chain requestAd only logs, so the
		// listener hears nothing.
		if (string.IsNullOrEmpty (adUnitId)) {
			ShowLogTool.WriteInLogQueue ("AdUnitId is empty or null");

			currentStage = currentStage.nextStage;
			requestAd ();
			return;
		}

		// While the shared AdMob object is loading, holds an ad or is showing one, this stage is
		// passed over rather than calling LoadAd on it again.
		if (Admob_STATUS == AdStatus.Loaded || Admob_STATUS == AdStatus.Loading || Admob_STATUS == AdStatus.Impressed) {
			currentStage = currentStage.nextStage;
			requestAd ();
			return;
		}
		Admob_STATUS = AdStatus.Loading;

		this.adListener = adListener;

		if (admobRewardVideo == null) {
			admobRewardVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
		}
		// Each -= before += keeps a handler attached once, however many requests run.
		admobRewardVideo.OnAdLoaded -= AdmobHandleRewardVideoLoaded;
		admobRewardVideo.OnAdLoaded += AdmobHandleRewardVideoLoaded;
		admobRewardVideo.OnAdFailedToLoad -= AdmobHandleRewardVideoFailedToLoad;
		admobRewardVideo.OnAdFailedToLoad += AdmobHandleRewardVideoFailedToLoad;
		admobRewardVideo.OnAdRewarded -= AdmobHandleRewardVideoRewarded;
		admobRewardVideo.OnAdRewarded += AdmobHandleRewardVideoRewarded;
		admobRewardVideo.OnAdClosed -= AdmobHandleRewardVideoClosed;
		admobRewardVideo.OnAdClosed += AdmobHandleRewardVideoClosed;
		admobRewardVideo.OnAdOpening -= AdmobHandleRewardVideoOpened;
		admobRewardVideo.OnAdOpening += AdmobHandleRewardVideoOpened;

		AdRequest request = new AdRequest.Builder ().Build ();
		admobRewardVideo.LoadAd (request, adUnitId);
	}

	public void fbAdRequest (WKRewardVedioAdListener adListener)
	{
		string placementId = currentStage.adId;
		ShowLogTool.WriteInLogQueue ("fbAdRequest " + placementId);

		if (string.IsNullOrEmpty (placementId)) {
			ShowLogTool.WriteInLogQueue ("FB placementId is empty or null");
			currentStage = currentStage.nextStage;
			requestAd ();
			return;
		}


		WKVedioAdObj vedioAdObj = null;
		WKAdContainer.FBVedioAdMap.TryGetValue (placementId, out vedioAdObj);
		// A cached FB ad still in time ends the request: nothing loads, currentStage stays, and
		// the listener gets no callback.
		if (vedioAdObj != null && !vedioAdObj.isOverTime ()) {
			ShowLogTool.WriteInLogQueue ("FB ad exists");
			return;
		}

		this.adListener = adListener;

		fbRewardVideo = new RewardedVideoAd (placementId);

		// RewardedVideoAd should be registered before loading.
		fbRewardVideo.Register (gameObject);

		// Uses plain assignment, not +=, so each callback slot holds only these handlers.
		fbRewardVideo.RewardedVideoAdDidLoad = FBHandleRewardVideoLoaded;
		fbRewardVideo.RewardedVideoAdDidFailWithError = FBHandleRewardVideoFailedToLoad;
		fbRewardVideo.RewardedVideoAdWillLogImpression = FBHandleRewardVideoImpress;
		// FBAd reward video clicked event
		fbRewardVideo.RewardedVideoAdDidClick = FBHandleRewardVideoClick;
		// FBAd reward video rewarded event 
		fbRewardVideo.RewardedVideoAdComplete = FBHandleRewardVideoRewarded;
		fbRewardVideo.RewardedVideoAdDidClose = FBHandleRewardVideoClose;
		fbRewardVideo.RewardedVideoAdActivityDestroyed = FBHandleVideoAdActivityDestroyed;
		fbRewardVideo.LoadAd ();
	}


	public static void DestroyWhenExist ()
	{
		// Disposes every cached FB ad, then clears the cache and drops the instance's FB ad, game
		// object and listener. The stage list and Admob_STATUS are kept.
		foreach (var ad in WKAdContainer.FBVedioAdMap) {
			if (ad.Value != null && ad.Value.ad != null && ad.Value.ad is RewardedVideoAd) {
				((RewardedVideoAd)ad.Value.ad).Dispose ();
			}
		}
		WKAdContainer.FBVedioAdMap.Clear ();
		if (instance != null) {
			if (instance.fbRewardVideo != null) {
				instance.fbRewardVideo.Dispose ();
				instance.fbRewardVideo = null;
			}
			instance.gameObject = null;
			instance.adListener = null;
		}
	}

	public static bool VideoExists ()
	{
		// 没有准备好的FB广告，并且admob广告也没准备好，并且unityAd没准备好的才算广告不在
		if (WKAdContainer.FBVedioAdMap.Count == 0 && Admob_STATUS != AdStatus.Loaded && !Advertisement.IsReady (WKAdIds.u3dCPM1_1)) {
			return false;
		}
		return true;
	}
}
