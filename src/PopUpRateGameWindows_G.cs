/*
 * Rate prompt popup: Start wires Yes to open the app store page and No to dismiss the prompt.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ui面板，评分界面
/// </summary>
public class PopUpRateGameWindows_G : MonoBehaviour
{
    private Button quitBtn;
    private Button rateBtn;
    /// <summary>
    /// ui面板的Start函数
    /// </summary>
    void Start()
    {
        quitBtn = UIManager_G.instance.GetWidget("RateGame_P", "NO_FW").GetComponent<Button>();
        rateBtn = UIManager_G.instance.GetWidget("RateGame_P", "YES_FW").GetComponent<Button>();
        rateBtn.onClick.AddListener(RateBtnClick);
        quitBtn.onClick.AddListener(QuitBtnClick);
    }
    /// <summary>
    /// 评分按钮触发的函数
    /// </summary>
    public void RateBtnClick()
    {
        // Opens the store page before closing the parent layer.
        MainPanelButtonsEventController_G.OpenAppStore("YOUR_APP_BUNDLE_ID");
        transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// 退出评分页面触发的函数
    /// </summary>
    public void QuitBtnClick()
    {
        // Dismissing closes the whole parent layer rather than only this window.
        transform.parent.gameObject.SetActive(false);
    }
}
