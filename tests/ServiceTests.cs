// Reward videos and banners, ad-removal purchases, the leaderboard, error reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using Services;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServiceHostTests
{
    [Fact]
    public void VideoForPumpkinsIsShownRewardedAndTheNextRequestedOnClose()
    {
        // The movie apple button shows a reward video that gives 60 pumpkins. Closing the video
        // requests the next one, which the log shows after the close handler.
        string output = HostSession.Play(HostSession.NewPlayer(), "click MainPanel_P KnifeShop_FW",
            "click KnifeShopPanel_P MovieAppleButton_FW", "show", "quit");
        string screen = HostSession.LastShow(output);
        Assert.Contains("Banner HandleAdLoaded", screen);
        Assert.Contains("PresentCount_FW: \"60\"", screen);
        int closed = screen.IndexOf("FBHandleRewardVideoClose", StringComparison.Ordinal);
        // Position 0 would mean the close line opens the screen text, so the check requires it to
        // appear later, followed by the next request.
        Assert.True(closed > 0 && screen.IndexOf("getRewardVedioAd", closed, StringComparison.Ordinal) > closed);
    }

    [Fact]
    public void AdRemovalShowsPricesAndAnUnpaidPurchaseChangesNothing()
    {
        string player = HostSession.NewPlayer();
        // The store answers both ad-removal clicks unpaid, so the prices stay and the saved ad
        // type stays 0.
        string output = HostSession.Play(player, "click MainPanel_P SettingButton_FW", "click SettingPanel_P ADS_btn",
            "click SettingPanel_P ADS_ContinueAD_btn", "show", "quit");
        string screen = HostSession.LastShow(output);
        Assert.Contains("Price: \"$2.99\"", screen);
        Assert.Contains("Price: \"$1.99\"", screen);
        Assert.DoesNotContain("Purchased", screen);
        Assert.Equal(0L, PlayerDb.Scalar(player, PlayerDb.Game, "select m_AdType from PlayerTable"));
    }

    [Fact]
    public void LeaderboardFromTheRestartPanelSignsInAndReportsTheFourScores()
    {
        // The run dies on its second knife. The ranking button then signs in, and each of the four
        // scores logs its own result line.
        string output = HostSession.Play(HostSession.NewPlayer(), "click MainPanel_P ClassicModeButton_FW", "wait 1", "tap",
            "hit turnplate", "wait 0.5", "tap", "hit knife", "out", "wait 1", "click RestartPanel_P GameRankButton_FW", "show", "quit");
        string screen = HostSession.LastShow(output);
        Assert.Contains("success:True", screen);
        Assert.Equal(4, screen.Split('\n').Count(l => l.Contains("screen log: 分数") && l.Contains("处理成功")));
    }

    [Fact]
    public void AnErrorOfTheGameShowsOnScreenAndReachesTheCrashServer()
    {
        // With no network filling, the video requests run out of layers and the failure handlers fail.
        string player = HostSession.NewPlayer();
        // The report setting points to a free local port. With no fill from any of the three
        // networks, the video requests run out of layers and the failure handler throws.
        string output = HostSession.Play(player, i => i.EnvironmentVariables[HttpUtil.REPORT_SERVER_SETTING] = "http://127.0.0.1:" + ReportServer.FreePort(),
            "fill admob off", "fill fb off", "fill unityads off", "click MainPanel_P KnifeShop_FW",
            "click KnifeShopPanel_P MovieAppleButton_FW", "wait 0.5", "show", "quit");
        Assert.Contains("screen log: NullReferenceException", HostSession.LastShow(output));
        // Any crash report under the player's reports directory that holds the exception is taken.
        string report = Directory.GetFiles(Path.Combine(player, "reports"), "crash_report_*").Select(File.ReadAllText).First(r => r.Contains("Exception:"));
        Assert.Contains("NullReferenceException", report);
        Assert.Contains("pname: ", report);
    }
}

[Collection("Database")]
public class ServiceInProcessTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test here starts on the in-process
    /// database.
    /// </summary>
    public ServiceInProcessTests() { InProcessDatabase.Use(); }

    /// <summary>
    /// The values 50, 3, 70 and 4 are the ones the leaderboard test expects reported, in that
    /// order.
    /// </summary>
    static Player NewPlayer(Player.ADType adType) =>
        new Player(1, 1, 0, 0, 50, 3, 70, 4, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, "knife_0_1", adType, (Player.VipType)0);

    /// <summary>
    /// Sets every network's fill and drops any existing video requester and Admob status, so the
    /// next request starts from nothing.
    /// </summary>
    static void NoVideos(bool fill)
    {
        AdNetworkStandIn.Reset();
        foreach (AdNetworkStandIn.Network n in Enum.GetValues(typeof(AdNetworkStandIn.Network))) AdNetworkStandIn.SetFill(n, fill);
        WKVideoAdRequester.DestroyWhenExist();
        WKVideoAdRequester.Admob_STATUS = WKVideoAdRequester.AdStatus.NotLoad;
    }

    static void Answers()
    {
        // Runs the pending network answers up to ten rounds, so each answer that starts another
        // request is also answered.
        for (int i = 0; i < 10; i++) AdNetworkStandIn.RunPending();
    }

    [Fact]
    public void RewardVideoFallsBackAlongTheLayersAndTellsTheListenerWhenAllFail()
    {
        NoVideos(true);
        AdNetworkStandIn.SetFill(AdNetworkStandIn.Network.AudienceNetwork, false);
        WKRewardVedioAdListener listener = new WKRewardVedioAdListener();
        string loaded = null, failed = null;
        listener.AdLoadedEvent += (s, id) => loaded = id;
        listener.AdFailedToLoadEvent += (s, id, e) => failed = id;
        GameObject go = new GameObject("ads");

        // Only the Audience Network gives no fill, so the first FB layer fails and the next
        // layer's Admob unit loads. The listener hears no failure because a later layer succeeded.
        WKAdPlacement.getRewardVedioAd(go, WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob, listener);
        Answers();
        Assert.Equal(WKAdIds.admobCPM1_1, loaded);           // FB first layer gives no fill: the next layer
        Assert.Null(failed);

        NoVideos(false);
        loaded = null;
        WKAdPlacement.getRewardVedioAd(go, WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob, listener);
        Answers();
        Assert.Null(loaded);
        // With no fill anywhere, every layer fails. The listener hears one failure, carrying the
        // last layer's id, and no video is left.
        Assert.Equal(WKAdIds.admobFill_1, failed);           // the last layer's id
        Assert.False(WKVideoAdRequester.VideoExists());
    }

    [Fact]
    public void AUnityAdsVideoAnswersTheCallersOptionsAndAUnityAdsInterstitialGivesNoReward()
    {
        NoVideos(true);
        WKRewardVedioAdListener listener = new WKRewardVedioAdListener();
        int rewards = 0;
        listener.AdRewardedEvent += (s, r) => rewards++;
        // The requester gives the listener that the built-in reward goes to. The container is
        // given only the U3 unit id.
        WKVideoAdRequester.createInstance(new GameObject("ads"), new List<Layer> { new AdmobStage(0, "v1") }, listener);
        WKAdContainer ads = new WKAdContainer(null, null, null, null, null, null, WKAdIds.u3dCPM1_1);
        Assert.True(ads.showRewardVedioAd(WKAdMode.Mode_U3d_CPM1, null));    // the game's call: the built-in reward
        Answers();
        Assert.Equal(1, rewards);

        ShowResult? result = null;
        // With caller options, the result goes to the caller's callback as Finished and the
        // listener gets no second reward. The interstitial that follows gives none either, so the
        // count stays at 1.
        Assert.True(ads.showRewardVedioAd(WKAdMode.Mode_U3d_CPM1, new ShowOptions { resultCallback = r => result = r }));
        Answers();
        Assert.Equal(ShowResult.Finished, result);
        Assert.True(ads.showInterstitialAd(WKAdMode.Mode_U3d_CPM1));
        Answers();
        Assert.Equal(1, rewards);
    }

    [Fact]
    public void AShownFbInterstitialLeavesTheMapSoTheNextRequestGetsAFreshAd()
    {
        NoVideos(true);
        WKInterstitialAdRequester.DestroyWhenExist();
        GameObject go = new GameObject("ads");
        AudienceNetwork.InterstitialAd shown = new WKInterstitialAdCreator().createFBAd(go, "fb_i");
        shown.LoadAd();
        Answers();
        Assert.True(shown.Show());
        Answers();
        // The shown ad leaves the map, so creating an ad for the same id gives a new object.
        Assert.NotSame(shown, new WKInterstitialAdCreator().createFBAd(go, "fb_i"));

        WKAdListener listener = new WKAdListener();
        int loads = 0;
        listener.AdLoadedEvent += (s, id) => loads++;
        WKInterstitialAdRequester requester = new WKInterstitialAdRequester(go, new List<Layer> { new FbStage(0, "fb_i") }, listener);
        requester.requestAd();
        Answers();
        Assert.True(((AudienceNetwork.InterstitialAd)WKAdContainer.InterstitialAdMap["fb_i"].ad).Show());
        Answers();
        requester.requestAd();
        Answers();
        // One load for each request: the second request loaded a fresh ad rather than reusing the
        // shown one.
        Assert.Equal(2, loads);
    }

    [Fact]
    public void AdmobVideoHelpersKeepTheirSettingsHearEachLoadOnceAndFallBackToTheLastUnit()
    {
        NoVideos(true);
        RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
        if (WKVideoAdRequester.instance != null)                  // the game's requester listens to the same player
        {
            // The game's requester listens to the same shared player. Unhooking it keeps its
            // handlers from reacting to these loads.
            video.OnAdLoaded -= WKVideoAdRequester.instance.AdmobHandleRewardVideoLoaded;
            video.OnAdFailedToLoad -= WKVideoAdRequester.instance.AdmobHandleRewardVideoFailedToLoad;
        }
        List<string> heard = new List<string>();
        WKRewardVedioAdListener listener = new WKRewardVedioAdListener();
        listener.AdLoadedEvent += (s, id) => heard.Add("loaded " + id);
        listener.AdFailedToLoadEvent += (s, id, e) => heard.Add("failed " + id);
        WKAdmobVedioAdObj.clear();
        WKRewardVedioAdCreator creator = new WKRewardVedioAdCreator();
        creator.CreateAdmobAd("v1", null, null, listener);
        // Creating the same unit twice still gives one "loaded" event per load, so the handlers
        // are not added twice.
        creator.CreateAdmobAd("v1", null, null, listener);
        video.LoadAd(new AdRequest.Builder().Build(), "v1");
        Answers();
        Assert.Equal(new[] { "loaded v1" }, heard);

        AdNetworkStandIn.NoFillUnits.UnionWith(new[] { "v1", "v2" });
        heard.Clear();
        // v2 has no fill, and the failure reaches the listener under the fallback id v1.
        creator.CreateAdmobAd("v2", video, "v1", listener);
        video.LoadAd(new AdRequest.Builder().Build(), "v2");
        Answers();
        Assert.Equal(new[] { "failed v1" }, heard);
        heard.Clear();
        // v1 and v2 both fail, so the third unit, v3, loads.
        creator.InitAdmobAd("v1", "v2", "v3", listener);
        video.LoadAd(new AdRequest.Builder().Build(), "v1");
        Answers();
        Assert.Equal(new[] { "loaded v3" }, heard);
        // Puts the shared Admob settings back to null for later tests.
        creator.InitAdmobAd(null, null, null, null);

        heard.Clear();
        WKAdmobVedioAdTest.STAGE = WKAdmobVedioAdTest.Stage_CPM1;
        WKAdmobVedioAdTest.getInstance(null, null, null, listener);
        // v3 is the first id and has fill, so it loads without falling back. The final call puts
        // the shared settings back to null.
        WKAdmobVedioAdTest.getInstance("v3", "v1", "v2");
        WKAdmobVedioAdTest.getInstance().requestAd();
        Answers();
        Assert.Equal(new[] { "loaded v3" }, heard);
        WKAdmobVedioAdTest.getInstance(null, null, null, null);
    }

    [Fact]
    public void WithoutVideoThePumpkinButtonsGrayAndTheLoadingPanelWaitsFiveSeconds()
    {
        NoVideos(false);
        GameObject button = new GameObject("MovieButton");
        button.SetActive(false);
        Image face = new GameObject("Face").AddComponent<Image>();
        face.transform.SetParent(button.transform, false);
        Material gray = new Material { name = "gray" };
        // The material is assigned while the button is inactive, and activating it then registers
        // the button.
        button.AddComponent<PumButtonController_G>().gray_Material = gray;
        button.SetActive(true);
        PumButtonController_G.ChangeAllPumButtonState(true);

        PumButtonController_G.ChangeAllPumButtonState();
        // With no video available, the button face gets the gray material.
        Assert.Same(gray, face.material);

        GameObject loading = new GameObject("LoadingPanel");
        loading.AddComponent<LoadingPanel>();
        // Without a video, the ad call returns false and shows the loading panel instead.
        Assert.False(RestartPanelButtonEventController_G.OnLoadingShowAd(WKAdMode.RewardVedioShowType.GetCoin));
        Assert.True(loading.activeSelf);
        // After 4 s the panel is still shown. 75 more frames bring the total to 5.25 s, past the
        // five-second wait, and the panel hides.
        for (int i = 0; i < 4 * 60; i++) PlayerLoop.Frame(1f / 60);
        Assert.True(loading.activeSelf);
        for (int i = 0; i < 75; i++) PlayerLoop.Frame(1f / 60);
        Assert.False(loading.activeSelf);

        NoVideos(true);
        // The first call only starts a request. After the answers, the next call finds a video and
        // clears the gray material.
        PumButtonController_G.ChangeAllPumButtonState();     // requests a video
        Answers();
        PumButtonController_G.ChangeAllPumButtonState();
        Assert.Null(face.material);
    }

    [Fact]
    public void PaidAdRemovalSetsTheAdTypeShowsPurchasedDropsTheBannerAndSendsThePayLog()
    {
        GameManager.player = NewPlayer(Player.ADType.TypeDefault);
        GameObject go = new GameObject("ADBtn");
        go.SetActive(false);
        ADBtnScript buttons = go.AddComponent<ADBtnScript>();
        buttons.ADS_price = new GameObject("price").AddComponent<Text>();
        buttons.ADS_ContinueAD_price = new GameObject("continuePrice").AddComponent<Text>();
        buttons.ADS_btn = new GameObject("btn").AddComponent<Button>();
        buttons.ADS_ContinueAD_btn = new GameObject("continueBtn").AddComponent<Button>();
        buttons.ADS_Purchased = new GameObject("purchased").transform;
        buttons.ADS_ContinueAD_Purchased = new GameObject("continuePurchased").transform;
        go.SetActive(true);
        AdNetworkStandIn.Reset();
        // A loaded Admob banner lets the purchase's banner destroy show up in the record.
        WKBannerAdRequester.getBanner_Admob_Admob();
        Answers();

        using (ReportServer server = new ReportServer(0).Start())
        {
            Environment.SetEnvironmentVariable(HttpUtil.REPORT_SERVER_SETTING, server.BaseUrl);
            try
            {
                // Connecting to the store fills in the price.
                MyIAPManager.Instance.ConnectIAP();
                Assert.Equal("$1.99", buttons.ADS_price.text);
                // The first click is answered unpaid, so the ad type stays unchanged.
                buttons.ADS_btn.onClick.Invoke();                           // answered unpaid
                Assert.Equal(Player.ADType.TypeDefault, GameManager.player.m_AdType);

                StandInStore.Paid = true;                                   // test only
                buttons.ADS_btn.onClick.Invoke();
                // The paid banner-and-interstitial removal sets its ad type, shows Purchased and
                // destroys the banner.
                Assert.Equal(Player.ADType.BannerAndITTalAD, GameManager.player.m_AdType);
                Assert.Equal("Purchased", buttons.ADS_price.text);
                Assert.Contains(AdNetworkStandIn.Record, r => r.StartsWith("admob banner destroy"));
                buttons.ADS_ContinueAD_btn.onClick.Invoke();
                Assert.Equal(Player.ADType.allAd, GameManager.player.m_AdType);
                Assert.Equal("Purchased", buttons.ADS_ContinueAD_price.text);
                // Buying the smaller removal again does not lower allAd.
                buttons.ADS_btn.onClick.Invoke();                           // allAd is kept
                Assert.Equal(Player.ADType.allAd, GameManager.player.m_AdType);
                // The ad type is also written to the database.
                Assert.Equal((long)Player.ADType.allAd, Convert.ToInt64(SqlPlayerInfoTableTool.Instance.SelectInfo(PlayerTable.TableAttribute.m_AdType, string.Empty)));

                // Waits for the pay log posts to /iab. The first one names the product and carries
                // an "aid" field.
                Assert.True(server.WaitFor("/iab", 3, 5000));
                string log = server.Bodies("/iab")[0];
                Assert.Contains("kl.adfree.banner_insert.v1", log);
                Assert.Contains("\"aid\"", log);
            }
            finally
            {
                // Resets the payment flag and the report setting so later tests start unpaid and
                // without a report server.
                StandInStore.Paid = false;
                Environment.SetEnvironmentVariable(HttpUtil.REPORT_SERVER_SETTING, null);
            }
        }
    }

    [Fact]
    public void LeaderboardSignInFailureHidesTheLoadingPanelAndSuccessReportsTheBestScores()
    {
        GameManager.player = NewPlayer(Player.ADType.TypeDefault);
        LoadingPanel.m_LoadingPanel = new GameObject("LoadingPanel");
        PlayGamesPlatform.ReportedScores.Clear();
        int shown = PlayGamesPlatform.LeaderboardShownCount;
        PlayGamesPlatform.SignInFails = true;
        try
        {
            // A failed sign-in hides the loading panel and reports nothing.
            LeaderBoard.Instance.ReportScore();
            Assert.False(LoadingPanel.m_LoadingPanel.activeSelf);
            Assert.Empty(PlayGamesPlatform.ReportedScores);
        }
        finally { PlayGamesPlatform.SignInFails = false; }

        LeaderBoard.Instance.ReportScore();
        // A successful sign-in reports the player's four bests in order, opens the leaderboard
        // once and hides the loading panel.
        Assert.Equal(new long[] { 50, 3, 70, 4 }, PlayGamesPlatform.ReportedScores.Select(s => s.Score));
        Assert.Equal(shown + 1, PlayGamesPlatform.LeaderboardShownCount);
        Assert.False(LoadingPanel.m_LoadingPanel.activeSelf);
    }
}
