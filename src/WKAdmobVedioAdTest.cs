/*
 * Singleton that loads an Admob reward video through a three-tier waterfall (CPM1, CPM2, then
 * Fill) tracked by the static STAGE. requestAd loads the ad id for the current stage. On a load
 * failure the handler advances STAGE and requests again, and at Fill it reports the failure to the
 * listener and wraps back to CPM1. A successful load notifies the listener and resets STAGE to
 * CPM1, and a reward is passed on wrapped in WKReward. The ids and the listener come from
 * getInstance or the setters.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class WKAdmobVedioAdTest{

	public const int Stage_CPM1 = 1;
    public const int Stage_CPM2 = 2;
    public const int Stage_Fill = 3;
    private string admobAdCPM1;
    private string admobAdCPM2;
    private string admobAdFill;

    public const int Status_None = 1;
    public const int Status_Loaded = 2;

	public delegate void AdmobAdLoaded(object sender, EventArgs args);
	public delegate void AdmobAdFailedToLoad(object sender, AdFailedToLoadEventArgs args);
	public delegate void AdmobAdRewarded(object sender, Reward args);
	public delegate void AdmobAdClosed(object sender, EventArgs args);

	/// <summary>
	/// Static, so the waterfall position is shared by every caller and survives between requests.
	/// </summary>
	public static int STAGE = Stage_CPM1;
    public static int STATUS = Status_None;

    private RewardBasedVideoAd rewardBasedVideo;

    private string adUnitId;

    private WKRewardVedioAdListener adListener;

    private static WKAdmobVedioAdTest instance;

    private WKAdmobVedioAdTest()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
    }

    public static WKAdmobVedioAdTest getInstance()
    {
        // If no instance exists yet, this creates one with null ids, so requestAd reports an
        // empty-id failure until ids are set.
        return instance ?? getInstance(null, null, null, null);
    }

    public static WKAdmobVedioAdTest getInstance(string admobAdCPM1, string admobAdCPM2, string admobAdFill)
    {
        // Keeps the current listener when only the ids change.
        return getInstance(admobAdCPM1, admobAdCPM2, admobAdFill, instance == null ? null : instance.adListener);
    }

    public static WKAdmobVedioAdTest getInstance(string admobAdCPM1, string admobAdCPM2, string admobAdFill, WKRewardVedioAdListener adListener)
	{
		if (instance == null) {
			instance = new WKAdmobVedioAdTest ();
		}
		// Every call overwrites all three ids and the listener, with nulls included.
		instance.admobAdCPM1 = admobAdCPM1;
		instance.admobAdCPM2 = admobAdCPM2;
		instance.admobAdFill = admobAdFill;
		instance.adListener = adListener;
		return instance;
	}

    public void setAdListener(WKRewardVedioAdListener adListener)
    {
        this.adListener = adListener;
    }

	public void setAdUnitIds(string admobAdCPM1, string admobAdCPM2, string admobAdFill)
	{
		this.admobAdCPM1 = admobAdCPM1;
		this.admobAdCPM2 = admobAdCPM2;
		this.admobAdFill = admobAdFill;
	}

    /*
     * 根据阶段得到对应的id
     */
    private string changeAdUnitId()
    {
        // Any STAGE value outside 1 to 3 falls back to the CPM1 id.
        switch (WKAdmobVedioAdTest.STAGE)
        {
            case Stage_CPM1:
                this.adUnitId = admobAdCPM1;
                break;
            case Stage_CPM2:
                this.adUnitId = admobAdCPM2;
                break;
            case Stage_Fill:
                this.adUnitId = admobAdFill;
                break;
            default:
                this.adUnitId = admobAdCPM1;
                break;
        }
        return adUnitId;
    }

    /*
     * 修改请求阶段
     */
    private string changeRequestStage()
    {
        // Moves CPM1 to CPM2 to Fill and then wraps to CPM1.
        switch (WKAdmobVedioAdTest.STAGE)
        {
            case Stage_CPM1:
                WKAdmobVedioAdTest.STAGE++;
                break;
            case Stage_CPM2:
                WKAdmobVedioAdTest.STAGE++;
                break;
            case Stage_Fill:
                WKAdmobVedioAdTest.STAGE = Stage_CPM1;
                break;
            default:
                WKAdmobVedioAdTest.STAGE = Stage_CPM1;
                break;
        }
        return adUnitId;
    }

    /*
     * 请求广告
     */
    public void requestAd()
    {
        requestAd(adListener);
    }

    /*
     * 请求广告
     */
    public void requestAd(WKRewardVedioAdListener adListener)
    {
        string adId = changeAdUnitId();

        // An empty id for the current stage ends the chain: STAGE is reset and the failure goes to
        // the passed listener, which is not stored, so the previous listener stays in place.
        if (string.IsNullOrEmpty(adId))
        {
            ShowLogTool.WriteInLogQueue("AdUnitId is empty or null");
            WKAdmobVedioAdTest.STAGE = Stage_CPM1;
            if (adListener != null)
            {
                adListener.OnAdFailedToLoad(null, adId, "AdUnitId is empty or null");
            }
            return;
        }

        this.adListener = adListener;
        

		if (rewardBasedVideo == null)
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
        }
		// Removing each handler before adding it keeps one subscription per handler, because this
		// singleton requests many times on the shared RewardBasedVideoAd; otherwise each load or
		// failure would run the handlers repeatedly.
		rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;

		rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;

		rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

		AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adId);
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        ShowLogTool.WriteInLogQueue("HandleRewardBasedVideoLoaded event received");
        if (adListener != null)
        {
            // adUnitId is the id of the stage that was requested and has now loaded.
            adListener.OnAdLoaded(sender, adUnitId);
        }
        WKAdmobVedioAdTest.STAGE = Stage_CPM1;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        ShowLogTool.WriteInLogQueue("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        // Trace: CPM1 fails, so STAGE becomes 2 and CPM2 is requested; CPM2 fails, so STAGE
        // becomes 3 and Fill is requested; Fill fails, so the listener gets the error and STAGE
        // wraps to 1 with no further request.
        if (WKAdmobVedioAdTest.STAGE == WKAdmobVedioAdTest.Stage_Fill)
        {
            if (adListener != null)
            {
                adListener.OnAdFailedToLoad(sender, adUnitId, args.Message);
            }
            changeRequestStage();
            return;
        }
        changeRequestStage();
        requestAd();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        ShowLogTool.WriteInLogQueue("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        ShowLogTool.WriteInLogQueue("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        ShowLogTool.WriteInLogQueue("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        ShowLogTool.WriteInLogQueue("HandleRewardBasedVideoRewarded event received for "
        + amount.ToString() + " " + type);
        if (adListener != null)
        {
            // The Admob Reward is wrapped in WKReward before it reaches the listener.
            adListener.OnAdRewarded(sender, new WKReward(args));
        }
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        ShowLogTool.WriteInLogQueue("HandleRewardBasedVideoLeftApplication event received");
    }
}
