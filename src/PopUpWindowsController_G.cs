/*
 * Hosts pooled popup windows as its children and acts as the click-catching layer behind them.
 * PopUpWindows and PopUpUnlockBossKnifeWindows activate the layer, spawn a window from the pool
 * under it and set the static onClick that a click on the layer triggers. Disabling the layer
 * hands every child back to the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
/// <summary>
/// ui面板，弹窗控制器
/// </summary>
public class PopUpWindowsController_G : MonoBehaviour, IPointerClickHandler
{
    public static PopUpWindowsController_G instance;
    public GameObject curWindows;
    /// <summary>
    /// Static and shared; it stays set until replaced, so a WindowsKind outside the two handled
    /// cases keeps whatever action was set before.
    /// </summary>
    public static UnityAction onClick;
    void Awake()
    {
        instance = this;
    }

    void OnDisable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            ObjectPoolTool_G.Instance.RecycleUniversalUI(transform.GetChild(i).gameObject);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks do nothing unless a window is recorded and an action is set.
        if (curWindows != null && onClick != null)
        {
            onClick();
        }
    }
    /// <summary>
    /// 弹出ui窗口函数
    /// </summary>
    /// <param name="windowsName"></param>
    /// <param name="kind"></param>
    public void PopUpWindows(string windowsName, WindowsKind kind)
    {
        gameObject.SetActive(true);
        curWindows = ObjectPoolTool_G.Instance.SpawnUniversalUI(windowsName, transform);
        switch (kind)
        {
            case WindowsKind.windowsOff:
                onClick = () => { gameObject.SetActive(false); };
                break;
            case WindowsKind.nothing:
                onClick = null;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 弹出解锁buss刀的ui窗口
    /// </summary>
    /// <param name="stage"></param>
    public void PopUpUnlockBossKnifeWindows(StageInfo_G stage)
    {
        gameObject.SetActive(true);
        curWindows = ObjectPoolTool_G.Instance.SpawnUniversalUI("BossKnifeWindows_P", transform);
        curWindows.GetComponent<PopUpBossKnifeWindows_G>().DeployBossKnifeInfo(stage);
        // A click on the layer acts like the window's back button.
        onClick = curWindows.GetComponent<PopUpBossKnifeWindows_G>().BackBtnClick;
    }
}
