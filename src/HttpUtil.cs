/*
 * Posts reports to the report servers: each post goes to the first url of the list that answers
 * (2xx). Crash files are uploaded on a worker thread so that logging never waits on the network.
 * The setting REPORT_SERVER_BASE (an environment variable such as http://127.0.0.1:8765, this
 * machine only) sends every post to that server instead, keeping the path of each url; unset, the
 * urls are used as given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class HttpUtil {
    public const string REPORT_SERVER_SETTING = "REPORT_SERVER_BASE";
    //每个地址的超时(毫秒)
    public const int TIMEOUT_MS = 3000;

    /// <summary>
    /// 上传崩溃日志（独立线程，不阻塞游戏；退出时等上传结束）
    /// </summary>
    public static void uploadCrashFile(List<string> urls, string content) {
        if (urls == null || urls.Count == 0 || string.IsNullOrEmpty(content)) {
            return;
        }
        List<string> targets = new List<string>(urls);
        new Thread(() => postToFirst(targets, content, "text/plain; charset=utf-8")) { IsBackground = false }.Start();
    }

    /// <summary>
    /// 依次POST到各地址，返回第一个应答的内容；都没有应答返回null
    /// </summary>
    public static string postToFirst(List<string> urls, string body, string contentType) {
        foreach (string url in urls) {
            try {
                return post(resolveUrl(url), body, contentType);
            } catch (Exception) {
                //换下一个地址
            }
        }
        return null;
    }

    /// <summary>
    /// 设置了REPORT_SERVER_BASE时换成本机的服务器地址（保留路径）
    /// </summary>
    public static string resolveUrl(string url) {
        string server = Environment.GetEnvironmentVariable(REPORT_SERVER_SETTING);
        Uri serverUri;
        if (string.IsNullOrEmpty(server) || !Uri.TryCreate(server, UriKind.Absolute, out serverUri) || !serverUri.IsLoopback) {
            return url;
        }
        return serverUri.GetLeftPart(UriPartial.Authority) + new Uri(url).PathAndQuery;
    }

    private static string post(string url, string body, string contentType) {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = "POST";
        request.ContentType = contentType;
        request.Timeout = TIMEOUT_MS;
        request.ReadWriteTimeout = TIMEOUT_MS;
        if (request.RequestUri.IsLoopback) {
            request.Proxy = null;
        }
        byte[] data = Encoding.UTF8.GetBytes(body);
        request.ContentLength = data.Length;
        using (Stream stream = request.GetRequestStream()) {
            stream.Write(data, 0, data.Length);
        }
        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) {
            return reader.ReadToEnd();
        }
    }
}
