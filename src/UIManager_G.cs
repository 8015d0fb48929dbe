/*
 * Sits on the Canvas and keeps every registered UI object by panel path and name. A screen root
 * registers under (its name, its name); its widgets under (its name, widget name); a sub-manager
 * under (panel name, sub name) and its widgets under ("panel name/sub name", widget name).
 * Widgets may register before their panel does, and a later object with the same path and name
 * replaces the earlier one.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager_G : MonoBehaviour {
    public static UIManager_G instance;

    // <面板路径, <控件名, 控件>>
    private Dictionary<string, Dictionary<string, GameObject>> allWidgets = new Dictionary<string, Dictionary<string, GameObject>>();

    private void Awake() {
        instance = this;
    }

    /// <summary>
    /// 注册控件
    /// </summary>
    public void RegistWidget(string panelPath, string widgetName, GameObject obj) {
        if(!allWidgets.ContainsKey(panelPath)) {
            allWidgets.Add(panelPath, new Dictionary<string, GameObject>());
        }
        allWidgets[panelPath][widgetName] = obj;
    }

    /// <summary>
    /// 获取控件，没有则返回null
    /// </summary>
    public GameObject GetWidget(string panelPath, string widgetName) {
        Dictionary<string, GameObject> widgets;
        GameObject obj;
        if(allWidgets.TryGetValue(panelPath, out widgets) && widgets.TryGetValue(widgetName, out obj)) {
            return obj;
        }
        Debug.LogWarning("UIManager_G: no widget " + panelPath + " " + widgetName);
        return null;
    }
}
