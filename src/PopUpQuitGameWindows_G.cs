/*
 * Quit confirmation popup: Start wires Yes to quit the application and No to close the parent
 * popup layer, so the buttons respond only after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ui面板，退出游戏窗口
/// </summary>
public class PopUpQuitGameWindows_G : MonoBehaviour
{
    private Button quitBtn;
    private Button playBtn;
    /// <summary>
    /// ui面板的Start函数
    /// </summary>
    void Start()
    {
        quitBtn = UIManager_G.instance.GetWidget("QuitGamePanel_P", "Yes_FW").GetComponent<Button>();
        playBtn = UIManager_G.instance.GetWidget("QuitGamePanel_P", "No_FW").GetComponent<Button>();
        playBtn.onClick.AddListener(PlayBtnClick);
        quitBtn.onClick.AddListener(QuitBtnClick);
    }
    /// <summary>
    /// 继续玩按钮触发的函数
    /// </summary>
    public void PlayBtnClick()
    {
        // Closes the whole parent layer, not just this window.
        transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// 退出游戏按钮触发的函数
    /// </summary>
    public void QuitBtnClick()
    {
        Application.Quit();
    }
}
