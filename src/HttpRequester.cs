/*
 * Posts a JSON request to the first of its urls that answers. getRequestJson gives the device
 * fields (the same ones AndriodCrashReportTool_G puts into a crash report) for the caller to add to.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LitJson;

public class HttpRequester {
    private List<string> urls;

    public HttpRequester(List<string> urls) {
        this.urls = urls == null ? new List<string>() : new List<string>(urls);
    }

    /// <summary>
    /// 设备信息的json
    /// </summary>
    public string getRequestJson() {
        DeviceInfo deviceInfo = new DeviceInfo();
        JsonData json = new JsonData();
        json["aid"] = deviceInfo.getAndroidId() ?? string.Empty;
        json["lang"] = deviceInfo.getLanguage() ?? string.Empty;
        json["mcc"] = deviceInfo.getMcc();
        json["vn"] = deviceInfo.getVersionName() ?? string.Empty;
        json["vc"] = deviceInfo.getVersionCode() ?? string.Empty;
        json["uversion"] = deviceInfo.getUnityVersion() ?? string.Empty;
        json["pname"] = deviceInfo.getPackageName() ?? string.Empty;
        json["os"] = deviceInfo.getOS() ?? string.Empty;
        json["osv"] = deviceInfo.getOSVersion() ?? string.Empty;
        json["model"] = deviceInfo.getDeviceModel() ?? string.Empty;
        json["deviceName"] = deviceInfo.getDeviceName() ?? string.Empty;
        json["gMemory"] = deviceInfo.getGraphicsMemorySize();
        json["memory"] = deviceInfo.getMemorySize();
        return json.ToJson();
    }

    /// <summary>
    /// 发送请求，返回应答内容；没有地址应答或超时返回null（最多等每个地址的超时之和）
    /// </summary>
    public string request(string json) {
        Task<string> task = Task.Factory.StartNew(() => HttpUtil.postToFirst(urls, json, "application/json; charset=utf-8"));
        return task.Wait(HttpUtil.TIMEOUT_MS * urls.Count + 1000) ? task.Result : null;
    }
}
