/*
 * Operations on a registered widget by panel path and widget name, done through the widget's
 * UIEventController_G.
 */
using UnityEngine;

public static class UIEventOperationTool_G {
    /// <summary>
    /// 更换控件的图片
    /// </summary>
    public static void ChangeImageSprite(string panelPath, string widgetName, Sprite sprite) {
        UIManager_G.instance.GetWidget(panelPath, widgetName).GetComponent<UIEventController_G>().ChangeImageSprite(sprite);
    }
}
