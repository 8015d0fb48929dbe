/*
 * Entry points for three ad slots (home interstitial, app launch interstitial and reward video),
 * each with a preload call and a show call. Preloading turns the mode into a chain of Layer
 * objects, one per FB or Admob step, each carrying that slot's ad id, and hands the chain to a
 * requester. Showing builds a WKAdContainer with the same slot's ids and walks the mode again,
 * looking cached ads up by ad id, so the ids on both sides must match. Home uses the _3 ids, app
 * launch the _2 ids and reward video the _1 ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class WKAdPlacement{

    public WKAdPlacement()
    {
    }

    #region HomeAd
    /*
     *  获取主界面插运页面广告
     *  mode 类型，几种广告交叉显示
     */
    public static void getHomePageAd(int mode, GameObject gameObject, WKAdListener adListener)
    {
        ShowLogTool.WriteInLogQueue("getInterstitialAd before mode: " + mode);

        // When FB is disabled, FB steps are dropped before the chain is built, which is the same
        // filtering showInterstitialAd applies on the show side.
        if (!WKAdConfigManager.isFBEnabled())
        {
            mode = WKAdMode.removeFBAdsFromMode(mode);
        }
        ShowLogTool.WriteInLogQueue("getInterstitialAd after mode: " + mode);

        List<Layer> orders = getStageListByAdMode_HomeInterstitialAd(mode);
        // The listener goes to the requester; the app launch slot below creates its requester
        // without one.
        WKInterstitialAdRequester requester = new WKInterstitialAdRequester(gameObject, orders, adListener);
        requester.requestAd();
    }

    /*
     *  显示主界面插运页面广告
     *  mode 类型，几种广告交叉显示
     */
    public static bool showHomePageAd(int mode)
    {
        ShowLogTool.WriteInLogQueue("showHomePageAd  mode==> " + mode);

        // A new container on each call is enough, because the ad caches it reads are static.
        WKAdContainer adContainer = new WKAdContainer(WKAdIds.fbCPM1_3, WKAdIds.fbCPM2_3, WKAdIds.fbFill_3, WKAdIds.admobCPM1_3, WKAdIds.admobCPM2_3, WKAdIds.admobFill_3, WKAdIds.u3dCPM1_3);
        bool isSuccess = adContainer.showInterstitialAd(mode);

        ShowLogTool.WriteInLogQueue("showHomePageAd success or not ===> " + isSuccess);

        return isSuccess;
    }
    #endregion HomeAd

    #region AppLaunchAd
    /*
    *  预加载游戏启动界面广告（Loading界面）
    *  mode 类型，几种广告交叉显示
    */
    public static void geAppLaunchAd(int mode, GameObject gameObject)
    {
        ShowLogTool.WriteInLogQueue("getInterstitialAd before mode: " + mode);

        if (!WKAdConfigManager.isFBEnabled())
        {
            mode = WKAdMode.removeFBAdsFromMode(mode);
        }
        ShowLogTool.WriteInLogQueue("getInterstitialAd after mode: " + mode);

        List<Layer> orders = getStageListByAdMode_AppLaunchInterstitialAd(mode);
        WKInterstitialAdRequester requester = new WKInterstitialAdRequester(gameObject, orders);
        requester.requestAd();
    }

    /*
     *  显示游戏启动界面广告（Loading界面）
     *  mode 类型，几种广告交叉显示
     */
    public static bool showAppLaunchAd(int mode)
    {
        WKAdContainer adContainer = new WKAdContainer(WKAdIds.fbCPM1_2, WKAdIds.fbCPM2_2, WKAdIds.fbFill_2, WKAdIds.admobCPM1_2, WKAdIds.admobCPM2_2, WKAdIds.admobFill_2, WKAdIds.u3dCPM1_2);
        bool isSuccess = adContainer.showInterstitialAd(mode);
        return isSuccess;
    }

    #endregion AppLaunchAd
    #region RewardVideoAd

    /*
     * 获取（预加载）视频广告
     * mode 类型，几种广告交叉显示
     * adListener 监听器
     */
    public static void getRewardVedioAd(GameObject gameObject, int mode, WKRewardVedioAdListener adListener)
    {
        ShowLogTool.WriteInLogQueue("getRewardVedioAd");
        // No FB filtering happens on this path, so the mode goes straight to the video map.
        List<Layer> orders = getVideoStageListByAdMode(mode);
        WKVideoAdRequester requester = WKVideoAdRequester.createInstance(gameObject, orders, adListener);

        requester.requestAd();
    }

    /*
     * 显示视频广告
     * mode 类型，几种广告交叉显示
     */
    public static bool showRewardVedioAd(int mode, WKAdMode.RewardVedioShowType rewardVedioShowType)
    {
        // Stored in shared static state before the attempt and left set whether or not an ad
        // shows.
        WKAdMode.rewardVedioShowType = rewardVedioShowType;
        bool isSuccess = false;
        WKAdContainer adContainer = new WKAdContainer(WKAdIds.fbCPM1_1, WKAdIds.fbCPM2_1, WKAdIds.fbFill_1, WKAdIds.admobCPM1_1, WKAdIds.admobCPM2_1, WKAdIds.admobFill_1, WKAdIds.u3dCPM1_1);
        // Null options make a U3D step use the container's default reward callback.
        isSuccess = adContainer.showRewardVedioAd(mode, null);
        return isSuccess;
    }

    #endregion RewardVideoAd

    #region GetAdsMap
    /*
     * 根据需要得到对应的头部数据集合
     */
    private static List<Layer> getVideoStageListByAdMode(int admode)
    {
        // The video map has no U3D entry, so a U3D step in the mode produces no Layer and is not
        // preloaded.
        var RewardVideoModeLayerMap = getMode2LayerMapForVedioAd();

        List<Layer> orders = getLayerListByAdMode(RewardVideoModeLayerMap, admode);
        return orders;
    }

    #region HomeAd

    /*
    *  获取主界面插运页面广告
    *  mode 类型，几种广告交叉显示
    */
    private static List<Layer> getStageListByAdMode_HomeInterstitialAd(int admode)
    {
        var modeLayerMap = getMode2LayerMapForInterstitialAd_Home();

        List<Layer> layerList = getLayerListByAdMode(modeLayerMap, admode);
        return layerList;
    }
    #endregion Home

    #region AppLaunchAd

    /*
    *  预加载（获取）游戏启动界面广告（Loading界面）
    *  mode 类型，几种广告交叉显示
    */
    private static List<Layer> getStageListByAdMode_AppLaunchInterstitialAd(int admode)
    {
        var modeLayerMap = getMode2LayerMapForInterstitialAd_AppLaunch();

        List<Layer> layerList = getLayerListByAdMode(modeLayerMap, admode);
        return layerList;
    }
    #endregion AppLaunchAd

    /*
     * 设置每一个广告模式对应的广告对象镜像
     */
    private static List<Layer> getLayerListByAdMode(Dictionary<int, Layer> modeLayerMap, int admode)
    {
        // Builds the chain in mode order and then links it with LayerControl.StageSort; because
        // ids are assigned in ascending order, the sort keeps that order and mainly sets each
        // nextStage.
        List<Layer> layerList = new List<Layer>();

        // 得到模式列表
        var modeOrders = WKAdMode.getAdModeSequence(admode);
        // 设置模式镜像和模式列表是对应的
        int index = 0;
        // Steps with no map entry, such as Mode_U3d_CPM1 or a 0 digit, are skipped, and stageId
        // comes from a counter rather than the loop position, so the ids stay consecutive. For
        // example, mode 0x147 with the home map gives FbStage id 0 and then AdmobStage id 1, and
        // the U3D step is dropped.
        foreach (int mode in modeOrders)
        {
            Layer layer = null;
            modeLayerMap.TryGetValue(mode, out layer);
            if (layer != null)
            {
                layer.stageId = index;
                ++index;
                layerList.Add(layer);
            }
        }
        // Logs the assigned ids, for example "0 || 1 || ".
        string str = string.Empty;
        for (int i = 0; i < layerList.Count; ++i)
        {
            str = str + layerList[i].stageId + " || ";
        }
        ShowLogTool.WriteInLogQueue(str);

        // 排序
        LayerControl.StageSort(layerList);

        return layerList;
    }


    /*
     * 得到广告ID和顺序数组集合
     */
    public static Dictionary<int, Layer> getMode2LayerMapForVedioAd()
    {
        // A new dictionary and new Layer objects on every call, so setting stageId on them does
        // not touch earlier chains; the 0 id is a placeholder that getLayerListByAdMode
        // overwrites.
        Dictionary<int, Layer> RewardVideoModeLayerMap = new Dictionary<int, Layer>();
        RewardVideoModeLayerMap.Add(WKAdMode.Mode_FB_CPM1, new FbStage(0, WKAdIds.fbCPM1_1));
        RewardVideoModeLayerMap.Add(WKAdMode.Mode_FB_CPM2, new FbStage(0, WKAdIds.fbCPM2_1));
        RewardVideoModeLayerMap.Add(WKAdMode.Mode_FB_Fill, new FbStage(0, WKAdIds.fbFill_1));
        RewardVideoModeLayerMap.Add(WKAdMode.Mode_Admob_CPM1, new AdmobStage(0, WKAdIds.admobCPM1_1));
        RewardVideoModeLayerMap.Add(WKAdMode.Mode_Admob_CPM2, new AdmobStage(0, WKAdIds.admobCPM2_1));
        RewardVideoModeLayerMap.Add(WKAdMode.Mode_Admob_Fill, new AdmobStage(0, WKAdIds.admobFill_1));

        return RewardVideoModeLayerMap;
    }


    /*
     * 得到广告ID和顺序数组集合
     */
    public static Dictionary<int, Layer> getMode2LayerMapForInterstitialAd_Home()
    {
        // Same layout as the video map, using the home interstitial _3 ids.
        Dictionary<int, Layer> InterstitialAdModeLayerMap = new Dictionary<int, Layer>();
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_FB_CPM1, new FbStage(0, WKAdIds.fbCPM1_3));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_FB_CPM2, new FbStage(0, WKAdIds.fbCPM2_3));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_FB_Fill, new FbStage(0, WKAdIds.fbFill_3));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_Admob_CPM1, new AdmobStage(0, WKAdIds.admobCPM1_3));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_Admob_CPM2, new AdmobStage(0, WKAdIds.admobCPM2_3));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_Admob_Fill, new AdmobStage(0, WKAdIds.admobFill_3));

        return InterstitialAdModeLayerMap;
    }


    public static Dictionary<int, Layer> getMode2LayerMapForInterstitialAd_AppLaunch()
    {
        // App launch variant, using the _2 ids.
        Dictionary<int, Layer> InterstitialAdModeLayerMap = new Dictionary<int, Layer>();
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_FB_CPM1, new FbStage(0, WKAdIds.fbCPM1_2));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_FB_CPM2, new FbStage(0, WKAdIds.fbCPM2_2));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_FB_Fill, new FbStage(0, WKAdIds.fbFill_2));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_Admob_CPM1, new AdmobStage(0, WKAdIds.admobCPM1_2));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_Admob_CPM2, new AdmobStage(0, WKAdIds.admobCPM2_2));
        InterstitialAdModeLayerMap.Add(WKAdMode.Mode_Admob_Fill, new AdmobStage(0, WKAdIds.admobFill_2));

        return InterstitialAdModeLayerMap;
    }
    #endregion GetAdsMap
}
