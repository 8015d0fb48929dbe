/*
 * Reads the text of a file shipped under Application.streamingAssetsPath. On Android that folder
 * lies inside the APK (a jar:file:// URL) and can only be read through WWW; elsewhere it is a
 * plain path, which WWW reads as a file:// URL.
 */
using UnityEngine;

public class StreamAssetsTool : NormalSingleton<StreamAssetsTool> {
    /// <summary>
    /// 读取StreamingAssets下文件的文本
    /// </summary>
    /// <param name="fileName">文件名（含扩展名）</param>
    /// <param name="useWWW">true：一律经WWW读取（与设备上相同）；false：普通路径直接读文件</param>
    public string GetTextForStreamingAssets(string fileName, bool useWWW) {
        string path = Application.streamingAssetsPath + "/" + fileName;
        if(!path.Contains("://")) {
            if(!useWWW) {
                return System.IO.File.ReadAllText(path);
            }
            path = "file://" + path;
        }
        WWW www = new WWW(path);
        while(!www.isDone) { }
        if(!string.IsNullOrEmpty(www.error)) {
            Debug.LogError("StreamAssetsTool: " + path + " " + www.error);
            return string.Empty;
        }
        // 去掉UTF-8的BOM，否则XmlDocument.LoadXml无法解析
        return www.text.TrimStart('\uFEFF');
    }
}
