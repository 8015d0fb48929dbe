/*
 * Sits on a _SW object inside a screen root (its nearest UIBase_G ancestor). It registers itself
 * under (panel name, its name), and the widgets under it under ("panel name/its name", widget
 * name), so GetWidget("Panel_P/Sub_SW", name) finds them. The panel path is worked out at each
 * call, so a clone's root is already renamed by then.
 */
using UnityEngine;

public class UISubManager_G : MonoBehaviour {
    private void Awake() {
        UIManager_G.instance.RegistWidget(PanelName(), transform.name, gameObject);
    }

    /// <summary>
    /// 注册子控件
    /// </summary>
    public void RegistWidget(string widgetName, GameObject obj) {
        UIManager_G.instance.RegistWidget(PanelName() + "/" + transform.name, widgetName, obj);
    }

    private string PanelName() {
        return transform.GetComponentInParent<UIBase_G>().transform.name;
    }
}
