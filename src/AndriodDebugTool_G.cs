/*
 * Collects Error-level Unity log messages with their stack traces into one growing string and
 * draws it in a scroll view in red 35-point text while showLog is true. HandleLog is subscribed in
 * OnEnable and removed in OnDisable, so only errors logged while the component is enabled are
 * kept.
 */
using UnityEngine;

public class AndriodDebugTool_G : MonoBehaviour
{
    private string m_logs;
    private bool showLog;     //设为true 显示debug窗口
    private Vector2 m_scroll;

    private GUIStyle style;

    internal void OnEnable()
    {

        Application.logMessageReceived += HandleLog;

        style = new GUIStyle();
        style.normal.background = null;    //这是设置背景填充的
        style.normal.textColor = Color.red;
        style.fontSize = 35;    //当然，这是字体大小

        showLog = true;
    }

    internal void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;

    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        if (type != LogType.Error)
        {
            return;
        }
        m_logs +=  type +  "\n\r" + logString + "\n\r" + stackTrace + "................\n\r";
    }

    internal void OnGUI()
    {
        if (!showLog)
        {
            return;
        }

        this.m_scroll = GUILayout.BeginScrollView(m_scroll);
        GUILayout.Label(m_logs, style);
        GUILayout.EndScrollView();
    }

}
