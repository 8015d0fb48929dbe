/*
 * Builds rewarded video ads for AdMob and Audience Network, attaches handlers that forward their
 * events to a WKRewardVedioAdListener, and on a failed load starts a fallback ad object. Every
 * AdMob ad here is the shared RewardBasedVideoAd.Instance, so the static handler fields let each
 * CreateAdmobAd or InitAdmobAd call detach the previous call's set before adding its own. The
 * methods only attach handlers and return the ad, so the caller must start the first LoadAd.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using AudienceNetwork;

/// <summary>
/// reward vedio ad creator
/// </summary>
public class WKRewardVedioAdCreator
{
	// the handlers on the one admob video player, replaced by each CreateAdmobAd / InitAdmobAd
	private static EventHandler<EventArgs> onAdLoaded, onAdClosed;
	/// <summary>
	/// Being static, these are shared by all creator instances, so a new instance still detaches
	/// handlers attached through an earlier one.
	/// </summary>
	private static EventHandler<AdFailedToLoadEventArgs> onAdFailedToLoad;
	private static EventHandler<Reward> onAdRewarded;

	public WKRewardVedioAdCreator ()
	{
		
	}
	/// <summary>
	/// 创建admob RewardVedio 广告
	/// </summary>
	public GoogleMobileAds.Api.RewardBasedVideoAd CreateAdmobAd (string adUnitId, object nextAdObj, string nextAdUnitId, WKRewardVedioAdListener adListener)
	{
		// An empty id returns null before the shared instance is touched, leaving its current
		// handlers in place.
		if (string.IsNullOrEmpty (adUnitId)) {
			ShowLogTool.WriteInLogQueue ("AdUnitId is empty or null");
			return null;
		}
		GoogleMobileAds.Api.RewardBasedVideoAd admobRewardVideo = WKAdmobVedioAdObj.getAd (adUnitId);
		// An existing ad is returned as is, without replacing handlers, so the listener given in
		// this call is not attached.
		if (admobRewardVideo != null) {
			ShowLogTool.WriteInLogQueue ("Admob reward verdio ad exists");
			return admobRewardVideo;
		}


		admobRewardVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
		// AdmobAd load success event
		admobRewardVideo.OnAdLoaded -= onAdLoaded;
		// Removes the delegate stored by the previous call, then stores and adds a new closure.
		// All closures made here share this call's adUnitId, nextAdObj and adListener variables,
		// so a change made in one handler is seen by the others.
		admobRewardVideo.OnAdLoaded += onAdLoaded = delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue ("Admob reward verdio ad request success");
			// Records the unit with the same WKAdmobVedioAdObj holder that getAd queries at the
			// top of this method.
			WKAdmobVedioAdObj.setAd (adUnitId);
			WKAdmobVedioAdObj.status = WKAdmobVedioAdObj.Status.Loaded;
			if (adListener != null) {
				adListener.OnAdLoaded (sender, adUnitId);
			}
		};

		// AdmobAd load failed event
		admobRewardVideo.OnAdFailedToLoad -= onAdFailedToLoad;
		admobRewardVideo.OnAdFailedToLoad += onAdFailedToLoad = delegate (object sender, AdFailedToLoadEventArgs args) {
			ShowLogTool.WriteInLogQueue ("Admob reward vedio ad request failed: " + args.Message);
			WKAdmobVedioAdObj.status = WKAdmobVedioAdObj.Status.None;
			// Without a fallback, the failure goes to the listener with the unit id that just
			// failed.
			if (nextAdObj == null) {
				ShowLogTool.WriteInLogQueue ("in createAdmobAd, nextAdObj is null");
				if (adListener != null) {
					adListener.OnAdFailedToLoad (sender, adUnitId, args.Message);
				}
				return;
			}

			// For an AdMob fallback, this loads nextAdUnitId on the shared instance, then rewrites
			// adUnitId and clears nextAdObj. For example, unit A fails and B is loaded. If B
			// loads, OnAdLoaded reports and stores B. If B also fails, nextAdObj is null, so the
			// listener gets the failure for B.
			if (nextAdObj is GoogleMobileAds.Api.RewardBasedVideoAd) {
				if (string.IsNullOrEmpty (nextAdUnitId)) {
					string errorMessage = "nextAdObj is not null, but nextAdUnitId is empty";
					ShowLogTool.Log (errorMessage);
					ShowLogTool.WriteInLogQueue (errorMessage);
					if (adListener != null) {
						adListener.OnAdFailedToLoad (sender, adUnitId, errorMessage);
					}
					return;
				}
				//Load nextAdObj
				ShowLogTool.WriteInLogQueue ("Loading nextAdObj admob vedio");
				GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
				((GoogleMobileAds.Api.RewardBasedVideoAd)nextAdObj).LoadAd (request, nextAdUnitId);
				adUnitId = nextAdUnitId;
				nextAdObj = null;
			} else if (nextAdObj is AudienceNetwork.RewardedVideoAd) {
				ShowLogTool.WriteInLogQueue ("Loading nextAdObj FB vedio");
				((AudienceNetwork.RewardedVideoAd)nextAdObj).LoadAd ();
			} else {
				ShowLogTool.WriteInLogQueue ("Unknown reward video ad object");
			}

		};

		// AdmobAd show success event
		admobRewardVideo.OnAdRewarded -= onAdRewarded;
		// Clears the loaded status and wraps the AdMob Reward in a WKReward for the listener.
		admobRewardVideo.OnAdRewarded += onAdRewarded = delegate (object sender, Reward args) {
			ShowLogTool.WriteInLogQueue ("Admob reward verdio ad rewarded");
			WKAdmobVedioAdObj.status = WKAdmobVedioAdObj.Status.None;
			if (adListener != null) {
				adListener.OnAdRewarded (sender, new WKReward (args));
			}
			WKAdMode.rewardVedioShowType = WKAdMode.RewardVedioShowType.None;
		};

		// AdmobAd closed event
		admobRewardVideo.OnAdClosed -= onAdClosed;
		// Resets the show type on every close, whether or not a reward was earned.
		admobRewardVideo.OnAdClosed += onAdClosed = delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue ("Admob reward verdio ad closed");
			if (adListener != null) {
				adListener.OnAdClosed (sender, args);
			}
			WKAdMode.rewardVedioShowType = WKAdMode.RewardVedioShowType.None;
		};
		return admobRewardVideo;
	}

	public delegate void AdmobAdLoaded (object sender, EventArgs args);

	public delegate void AdmobAdFailedToLoad (object sender, AdFailedToLoadEventArgs args);

	public delegate void AdmobAdRewarded (object sender, Reward args);

	public delegate void AdmobAdClosed (object sender, EventArgs args);

	/// <summary>
	/// Repeats the inline load handler of CreateAdmobAd, but takes the unit id and listener from a
	/// WKAdmobVedioEventArgs. Null args are logged and ignored.
	/// </summary>
	public void admobAdLoaded (object sender, WKAdmobVedioEventArgs args)
	{
		ShowLogTool.WriteInLogQueue ("Admob reward verdio ad request success");
		if (args == null) {
			return;
		}
		WKAdmobVedioAdObj.setAd (args.adUnitId);
		WKAdmobVedioAdObj.status = WKAdmobVedioAdObj.Status.Loaded;
		if (args.adListener != null) {
			args.adListener.OnAdLoaded (sender, args.adUnitId);
		}
	}

	/// <summary>
	/// 初始化，如果请求失败，加载第二个广告单元(同一个平台可能有一个以上的广告单元)
	/// </summary>
	/// <returns>The RewardVedio ad.</returns>
	public AudienceNetwork.RewardedVideoAd createFBAd (string placementId, object nextAdObj, string nextAdUnitId, WKRewardVedioAdListener adListener)
	{
		ShowLogTool.WriteInLogQueue ("FB RewardedVideoAd createFBAd 1");
		if (string.IsNullOrEmpty (placementId)) {
			ShowLogTool.WriteInLogQueue ("PlacementId is empty or null");
			return null;
		}
		WKVedioAdObj vedioAdObj = null;
		// A cached ad that isOverTime does not reject is returned with its original handlers, and
		// the listener passed now is not attached.
		WKAdContainer.FBVedioAdMap.TryGetValue (placementId, out vedioAdObj);
		if (vedioAdObj != null && !vedioAdObj.isOverTime ()) {
			AudienceNetwork.RewardedVideoAd fbAd = (AudienceNetwork.RewardedVideoAd)vedioAdObj.ad;
			return fbAd;
		}

		WKAdContainer.FBVedioAdMap.Remove (placementId);
		ShowLogTool.WriteInLogQueue ("FB RewardedVideoAd createFBAd 2");
		AudienceNetwork.RewardedVideoAd rewardedVideoAd = new AudienceNetwork.RewardedVideoAd (placementId);
		ShowLogTool.WriteInLogQueue ("FB RewardedVideoAd createFBAd 3");
		// FBAd reward video load success event 
		rewardedVideoAd.rewardedVideoAdDidLoad += 
			delegate () {
				ShowLogTool.WriteInLogQueue ("FB RewardedVideo ad loaded.");
				// Caches the ad only once it has loaded, so later createFBAd calls for this
				// placement reuse it until it is over time.
				WKAdContainer.FBVedioAdMap [placementId] = new WKVedioAdObj(rewardedVideoAd);
				//loaded
				if (adListener != null) {
					adListener.OnAdLoaded (null, placementId);
				}
			};

		// FBAd reward video load failed event 
		rewardedVideoAd.RewardedVideoAdDidFailWithError += 
			delegate(string error) {
				ShowLogTool.WriteInLogQueue ("FB RewardedVideo AD " + placementId + " failed to load with error: " + error);
				// With no fallback, the listener gets the FB error under this placement id.
				if (nextAdObj == null) {
					ShowLogTool.WriteInLogQueue ("in createFBAd, nextAdObj is null");
					if (adListener != null) {
						//pass in the last placement id
						adListener.OnAdFailedToLoad (null, placementId, error);
					}
					return;
				} 

				// When the fallback is AdMob, the captured ids stay unchanged. The FB error is
				// reported if nextAdUnitId is empty, and otherwise the shared instance's current
				// handlers get the load result.
				if (nextAdObj is GoogleMobileAds.Api.RewardBasedVideoAd) {
					if (string.IsNullOrEmpty (nextAdUnitId)) {
						ShowLogTool.WriteInLogQueue ("nextAdObj is not null, but nextAdUnitId is null");
						if (adListener != null) {
							adListener.OnAdFailedToLoad (null, placementId, error);
						}
						return;
					}
					//Load nextAdObj
					ShowLogTool.WriteInLogQueue ("Loading nextAdObj admob vedio");
					GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
					((GoogleMobileAds.Api.RewardBasedVideoAd)nextAdObj).LoadAd (request, nextAdUnitId);
				} else if (nextAdObj is AudienceNetwork.RewardedVideoAd) {
					ShowLogTool.WriteInLogQueue ("Loading nextAdObj FB vedio");
					((AudienceNetwork.RewardedVideoAd)nextAdObj).LoadAd ();
				}
			};

		// FBAd reward video rewarded event 
		rewardedVideoAd.RewardedVideoAdDidSucceed += 
			delegate() {

				// The FB completion event carries no reward data, so the listener receives a null
				// reward.
				ShowLogTool.Log("FB RewardedVideo ad watch finished.");
				if (adListener != null) {
					adListener.OnAdRewarded (null, null);
				}
				WKAdMode.rewardVedioShowType = WKAdMode.RewardVedioShowType.None;
	};

		rewardedVideoAd.RewardedVideoAdWillLogImpression += 
			delegate() {
				ShowLogTool.Log("FB RewardedVideo ad logged impression.");
	};

		rewardedVideoAd.RewardedVideoAdDidClick += 
			delegate() {
				ShowLogTool.Log("FB RewardedVideo ad clicked.");
	};

		rewardedVideoAd.RewardedVideoAdDidClose += 
			delegate() {
				ShowLogTool.Log("FB RewardedVideo ad clicked.");
				WKAdMode.rewardVedioShowType = WKAdMode.RewardVedioShowType.None;
	};
		return rewardedVideoAd;
	}

	/// <summary>
	/// 初始化Admob，如果请求失败，加载第二个广告单元(同一个平台可能有一个以上的广告单元)
	/// </summary>
	/// <returns>The RewardVedio ad.</returns>
	public GoogleMobileAds.Api.RewardBasedVideoAd InitAdmobAd (string adUnitId1, string adUnitId2, string adUnitId3, WKRewardVedioAdListener adListener)
	{
		// Uses the same event wiring as CreateAdmobAd, but tries up to three AdMob unit ids in
		// order on the shared instance. No cache check is made, and a successful load does not
		// call setAd.
		GoogleMobileAds.Api.RewardBasedVideoAd admobRewardVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
		// Starts as adUnitId1 and is the id reported on load or failure. This method issues no
		// LoadAd for it, so the first request comes from the caller.
		string adUnitId = adUnitId1;
		// AdmobAd load success event
		admobRewardVideo.OnAdLoaded -= onAdLoaded;
		admobRewardVideo.OnAdLoaded += onAdLoaded = delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue ("Admob reward verdio ad request success");
			WKAdmobVedioAdObj.status = WKAdmobVedioAdObj.Status.Loaded;
			if (adListener != null) {
				adListener.OnAdLoaded (sender, adUnitId);
			}
		};

		// AdmobAd load failed event
		admobRewardVideo.OnAdFailedToLoad -= onAdFailedToLoad;
		admobRewardVideo.OnAdFailedToLoad += onAdFailedToLoad = delegate (object sender, AdFailedToLoadEventArgs args) {
			ShowLogTool.WriteInLogQueue ("Admob reward vedio ad request failed: " + args.Message);

			// Each failure shifts the ids left. With A, B, C: A fails, B is loaded and the ids
			// become B, C, null. Then B fails, C is loaded and they become C, null, null. Then C
			// fails, adUnitId2 is empty, and the listener gets the failure for C.
			if (string.IsNullOrEmpty (adUnitId2)) {
				string errorMessage = "nextAdObj is not null, but nextAdUnitId is empty";
				ShowLogTool.WriteInLogQueue (errorMessage);
				if (adListener != null) {
					adListener.OnAdFailedToLoad (sender, adUnitId, errorMessage);
				}
				return;
			}
			//Load nextAdObj
			ShowLogTool.WriteInLogQueue ("Loading nextAdObj admob vedio");
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
			admobRewardVideo.LoadAd (request, adUnitId2);
			adUnitId = adUnitId2;
			adUnitId2 = adUnitId3;
			adUnitId3 = null;
		};

		// AdmobAd show success event
		admobRewardVideo.OnAdRewarded -= onAdRewarded;
		admobRewardVideo.OnAdRewarded += onAdRewarded = delegate (object sender, Reward args) {
			ShowLogTool.WriteInLogQueue ("Admob reward verdio ad rewarded");
			WKAdmobVedioAdObj.status = WKAdmobVedioAdObj.Status.None;
			if (adListener != null) {
				adListener.OnAdRewarded (sender, new WKReward (args));
			}
			WKAdMode.rewardVedioShowType = WKAdMode.RewardVedioShowType.None;
		};

		// AdmobAd closed event
		admobRewardVideo.OnAdClosed -= onAdClosed;
		admobRewardVideo.OnAdClosed += onAdClosed = delegate (object sender, EventArgs args) {
			ShowLogTool.WriteInLogQueue ("Admob reward verdio ad closed");
			if (adListener != null) {
				adListener.OnAdClosed (sender, args);
			}
			WKAdMode.rewardVedioShowType = WKAdMode.RewardVedioShowType.None;
		};
		return admobRewardVideo;


	}
}
