using UnityEngine;

/// <summary>
/// Counts deaths and, from the second death on, shows and requests an interstitial ad unless the
/// player has bought ad removal.
/// </summary>
public class ADController_G : MonoBehaviour
{
    // Ad mode sequence of the home page interstitial, as the main panel requests it.
    private const int HomePageAdMode = WKAdMode.Seq_Admob_FB_Admob_FB_Admob_FB;

    public static ADController_G instance;
    public int deathIndex = 0;
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The count is pre-incremented and never reset here. The first call gives 1 and shows nothing,
    /// the second gives 2 and shows an ad, and every later death shows one too.
    /// </summary>
    public void Dead()
    {
        if (++deathIndex >= GameSettingConst_G._DEATHCOUNT_MUSTHTOSEEAD_count)
        {
            // This compares enum order, so BannerAndITTalAD and any type after it, such as allAd,
            // skip the ad.
            if (GameManager.player.m_AdType >= Player.ADType.BannerAndITTalAD)
                return;
            WKAdPlacement.showHomePageAd(HomePageAdMode);
            WKAdPlacement.getHomePageAd(HomePageAdMode, gameObject, MainPanelButtonsEventController_G.interstitialListener);
        }
        
    }
}
