/// <summary>
/// 广告位ID（占位值，发布前换成各平台后台的ID）
/// _1 奖励视频，_2 启动页插屏，_3 主界面插屏，_4 横幅
/// u3d 的 ID 是 Unity Ads 的 placement 名
/// </summary>
public class WKAdIds
{
    // 奖励视频
    public const string fbCPM1_1 = "fb_cpm1_rewardvideo_placeholder";
    /// <summary>
    /// The fb and admob ids repeat the same CPM1, CPM2 and Fill pattern in each slot, and the
    /// suffix from _1 to _4 names the slot.
    /// </summary>
    public const string fbCPM2_1 = "fb_cpm2_rewardvideo_placeholder";
    public const string fbFill_1 = "fb_fill_rewardvideo_placeholder";
    public const string admobCPM1_1 = "admob_cpm1_rewardvideo_placeholder";
    public const string admobCPM2_1 = "admob_cpm2_rewardvideo_placeholder";
    public const string admobFill_1 = "admob_fill_rewardvideo_placeholder";
    // WKVideoAdRequester.VideoExists 查询的就是这个 placement
    public const string u3dCPM1_1 = "rewardedVideo";

    // 启动页插屏
    public const string fbCPM1_2 = "fb_cpm1_launch_placeholder";
    public const string fbCPM2_2 = "fb_cpm2_launch_placeholder";
    public const string fbFill_2 = "fb_fill_launch_placeholder";
    public const string admobCPM1_2 = "admob_cpm1_launch_placeholder";
    public const string admobCPM2_2 = "admob_cpm2_launch_placeholder";
    public const string admobFill_2 = "admob_fill_launch_placeholder";
    /// <summary>
    /// The launch and home interstitials share the Unity Ads placement "video", so both slots draw
    /// on one placement, unlike the rewarded slot, whose placement is named apart.
    /// </summary>
    public const string u3dCPM1_2 = "video";

    // 主界面插屏
    public const string fbCPM1_3 = "fb_cpm1_home_placeholder";
    public const string fbCPM2_3 = "fb_cpm2_home_placeholder";
    public const string fbFill_3 = "fb_fill_home_placeholder";
    public const string admobCPM1_3 = "admob_cpm1_home_placeholder";
    public const string admobCPM2_3 = "admob_cpm2_home_placeholder";
    public const string admobFill_3 = "admob_fill_home_placeholder";
    public const string u3dCPM1_3 = "video";

    // 横幅
    public const string admobCPM1_4 = "admob_cpm1_banner_placeholder";
    /// <summary>
    /// The banner slot has only two ids, both admob, with no fb, CPM2 or u3d entry, so any code
    /// that walks every network for slot 4 finds just these.
    /// </summary>
    public const string admobFill_4 = "admob_fill_banner_placeholder";
}
