/*
 * Holds one Admob reward video as static state. setAd records the ad unit id, the shared
 * RewardBasedVideoAd instance and Time.time. getAd returns the ad only for the same non-empty id
 * and within 59*60 = 3540 seconds, and clears the slot once the ad has expired.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class WKAdmobVedioAdObj
{
    public static RewardBasedVideoAd rewardVedioAd;
    public static string adUnitId;
    //有效时间59分钟
    public static float time;
    //none 无，loading 加载中，loaded加载完成
    public static Status status = Status.None;

    public enum Status{
        None = 1,
        Loading = 2,
        Loaded = 3
    }

    public static void setAd(string adId)
    {
        WKAdmobVedioAdObj.adUnitId = adId;
        rewardVedioAd = RewardBasedVideoAd.Instance;
        time = Time.time;
    }

    public static RewardBasedVideoAd getAd(string adId)
    {
        if (string.IsNullOrEmpty(WKAdmobVedioAdObj.adUnitId))
        {
            return null;
        }

        if (!WKAdmobVedioAdObj.adUnitId.Equals(adId))
        {
            return null;
        }
        // Expiry also resets the slot, so later calls return null for any id until setAd runs
        // again.
        if (isOverTime())
        {
            clear();
            return null;
        }
        return rewardVedioAd;
    }

    /*
     * 清除广告对象
     */
    public static void clear()
    {
        WKAdmobVedioAdObj.adUnitId = null;
        rewardVedioAd = null;
        time = 0f;
    }

    /*
     * 判断对象是否过期
     */
    private static bool isOverTime()
    {
        if (rewardVedioAd == null || (Time.time - time) > 59 * 60)
        {
            return true;
        }
        return false;
    }
}
