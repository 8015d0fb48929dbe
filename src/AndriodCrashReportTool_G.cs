/*
 * Uploads a report for every Unity log message except plain Log ones. Each report is the device
 * fields as "key: value" lines, then the log type, condition and stack trace, and
 * HttpUtil.uploadCrashFile posts it to the first of two report urls that answers. Unity runs Awake
 * before OnEnable, so the url list is filled before the callback is subscribed; OnDisable
 * unsubscribes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndriodCrashReportTool_G : MonoBehaviour
{
    private string content = string.Empty;
    private List<string> urls;

    internal void OnEnable()
    {
        Application.logMessageReceived += LogCallback;
    }

    /// <summary>
    /// Builds one "key: value" line per device field, ending in CRLF, with the same keys as
    /// HttpRequester.getRequestJson. A null string field concatenates as empty, so a missing id
    /// gives the line "aid: " and then CRLF.
    /// </summary>
    public string getRequestKVPairs()
    {
        string args = string.Empty;
        DeviceInfo deviceInfo = new DeviceInfo();
        String aId = deviceInfo.getAndroidId();
        String lang = deviceInfo.getLanguage();
        int mcc = deviceInfo.getMcc();
        String versionName = deviceInfo.getVersionName();
        String versionCode = deviceInfo.getVersionCode();
        String uversion = deviceInfo.getUnityVersion();
        String pname = deviceInfo.getPackageName();
        String os = deviceInfo.getOS();
        String osv = deviceInfo.getOSVersion();
        String model = deviceInfo.getDeviceModel();
        String deviceName = deviceInfo.getDeviceName();
        int gMemory = deviceInfo.getGraphicsMemorySize();
        int memory = deviceInfo.getMemorySize();
        args += "aid" + ": " + aId + "\r\n";
        args += "lang" + ": " + lang + "\r\n";
        args += "mcc" + ": " + mcc + "\r\n";
        args += "vn" + ": " + versionName + "\r\n";
        args += "vc" + ": " + versionCode + "\r\n";
        args += "uversion" + ": " + uversion + "\r\n";
        args += "pname" + ": " + pname + "\r\n";
        args += "os" + ": " + os + "\r\n";
        args += "osv" + ": " + osv + "\r\n";
        args += "model" + ": " + model + "\r\n";
        args += "deviceName" + ": " + deviceName + "\r\n";
        args += "gMemory" + ": " + gMemory + "\r\n";
        args += "memory" + ": " + memory + "\r\n";
        return args;
    }

    public void LogCallback(string condition, string stackTrace, LogType type)
    {
        // Plain logs are skipped. Warnings, errors, asserts and exceptions all go on to an upload.
        // This return also keeps the Debug.Log calls below from re-entering the callback and
        // starting more uploads.
        if (type == LogType.Log)
        {
            return;
        }
        Debug.Log("coming xxxxxxx");
        // 将相关参数写入文件中, 然后传输给服务器, 服务器进行解析
        string message = getRequestKVPairs();
        string content = message + type.ToString() + ":" + "\r\n" + "condition: " + condition + "\r\n" + "stackTrace: " + stackTrace + "\r\n" + "--------------------------------------" + "\r\n";

        // Returns at once, because the post runs on its own thread.
        HttpUtil.uploadCrashFile(urls, content);
        Debug.Log("coming rrrrrrrrr");
    }

    private void OnDisable()
    {
        Application.logMessageReceived -= LogCallback;
    }

    private void Awake()
    {
        urls = new List<string>();
        urls.Add("https://crash1.api.example/crash/report");
        urls.Add("https://crash2.api.example/crash/report");
    }

}
