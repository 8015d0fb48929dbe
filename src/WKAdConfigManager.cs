/*
 * Reads the Facebook ad switch once, as a coroutine, from a JSON file in StreamingAssets and keeps
 * it in a static flag that isFBEnabled reports. The flag stays true until the coroutine sets it,
 * and also stays true when the load fails or the key is absent.
 */
using System.Collections;
using UnityEngine;
using LitJson;

/// <summary>
/// 广告配置：从 StreamingAssets/WKAdConfig.json 读取广告开关
/// 格式 { "fbEnabled": true }
/// </summary>
public class WKAdConfigManager
{
    public const string ConfigFileName = "WKAdConfig.json";

    // 配置读到之前FB广告是开启的
    private static bool fbEnabled = true;

    /*
     * 读取广告配置（协程），安卓上StreamingAssets在apk里，只能用WWW读
     */
    public static IEnumerator getAdConfigData()
    {
        WWW www = new WWW(Application.streamingAssetsPath + "/" + ConfigFileName);
        while (!www.isDone)
        {
            yield return null;
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            ShowLogTool.WriteInLogQueue("Ad config load failed: " + www.error);
            // A load error leaves fbEnabled unchanged and skips the final log line.
            yield break;
        }
        JsonData config = JsonMapper.ToObject(www.text);
        if (config.IsObject && config.ContainsKey("fbEnabled"))
        {
            fbEnabled = (bool)config["fbEnabled"];
        }
        ShowLogTool.WriteInLogQueue("Ad config loaded, fbEnabled: " + fbEnabled);
    }

    /*
     * FB广告是否开启
     */
    public static bool isFBEnabled()
    {
        return fbEnabled;
    }
}
