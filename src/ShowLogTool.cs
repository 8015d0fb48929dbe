/*
 * Shows the latest Unity log messages as red text across the screen. While the component exists,
 * every message of every type goes into a static queue trimmed to logCount entries. OnGUI draws
 * the joined text each frame while showFlag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowLogTool : MonoBehaviour {
    public static bool showFlag = true;
    public static int logCount=45;
    void Start() {
        Application.logMessageReceived +=WriteUnityLog;
    }
    void OnDestroy() {
        Application.logMessageReceived -=WriteUnityLog;
    }
    public void WriteUnityLog(string log, string stackTrace, LogType type) {
        if (!showFlag) {
            return;
        }
        WriteInLogQueue(log);
    }
    static string m_ShowLog=string.Empty;
    static Queue<string> logQueue = new Queue<string>();
    /// <summary>
    /// 在终端打印log字段
    /// </summary>
    /// <param name="log">Log.</param>
    public static void WriteInLogQueue(string log) {
        logQueue.Enqueue(log);
        // The oldest lines are dropped first. With logCount at 45, the 46th message pushes out the
        // first.
        while (logQueue.Count > logCount) {
            logQueue.Dequeue();
        }
        // The whole text is rebuilt from the queue on each message, with every line preceded by
        // CRLF.
        m_ShowLog = string.Empty;
        foreach (string line in logQueue) {
            m_ShowLog = m_ShowLog + "\r\n" + line;
        }
    }

    /// <summary>
    /// 在控制台打印log（有ShowLogTool时也进入终端队列）
    /// </summary>
    public static void Log(object message) {
        Debug.Log(message);
    }

    void OnGUI() {
        if (showFlag) {
            GUIStyle style = new GUIStyle();
            style.fontSize = 20;
            style.normal.textColor = Color.red;
            GUI.Label(new Rect(0, 0, 1000, 1000), m_ShowLog,style);
        }
    }
}
