/*
 * Shop category menu. Awake caches the back button and each category's progress text. OnEnable
 * rewrites every progress label as unlocked over total from GameController_G's knife lists, and
 * the back button swaps this panel for the main panel.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ui面板，商店选择面板的按钮触发函数
/// </summary>
public class ShopPageSelectButtonsEventController_G : MonoBehaviour
{
    private Button backButton;

    private Text appleProgress;
    private Text movieProgress;
    private Text bossProgress;
    private Text VipProgress;
    private Text packProgress;
    /// <summary>
    /// ui面板的Awake函数
    /// </summary>
    void Awake()
    {
        backButton = UIManager_G.instance.GetWidget("ShopPageSelectPanel_P", "BackButton_FW").GetComponent<Button>();
        appleProgress = UIManager_G.instance.GetWidget("ShopPageSelectPanel_P/Apple Knife_SW", "Progress_FW").GetComponent<Text>();
        movieProgress = UIManager_G.instance.GetWidget("ShopPageSelectPanel_P/Video Knife_SW", "Progress_FW").GetComponent<Text>();
        bossProgress = UIManager_G.instance.GetWidget("ShopPageSelectPanel_P/BOSS Knife_SW", "Progress_FW").GetComponent<Text>();
        VipProgress = UIManager_G.instance.GetWidget("ShopPageSelectPanel_P/VIP Knife_SW", "Progress_FW").GetComponent<Text>();
        packProgress = UIManager_G.instance.GetWidget("ShopPageSelectPanel_P/Knife pack_SW", "Progress_FW").GetComponent<Text>();
        backButton.onClick.AddListener(BackButtonClick);
    }
    void OnEnable()
    {
        // Apple knives are tracked as groups of locked ones, so unlocked is the total minus the
        // sum of all group sizes; e.g. a total of 20 with groups of 3 and 5 locked shows 12/20.
        int lockAppleKnifesCount = 0;
        for (int i = 0; i < GameController_G.Instance.allLockAppleKnifes.Count; i++)
        {
            lockAppleKnifesCount += GameController_G.Instance.allLockAppleKnifes[i].Count;
        }
        appleProgress.text = (GameSettingConst_G._KNIFE_ALLAPPLEKNIFE_count - lockAppleKnifesCount).ToString() + "/" + GameSettingConst_G._KNIFE_ALLAPPLEKNIFE_count.ToString();
        // The other categories compare the size of their unlocked list directly with a fixed
        // total.
        movieProgress.text = GameController_G.Instance.allUnLockMovieKnifes.Count.ToString() + "/" + GameSettingConst_G._KNIFE_ALLMOVIEKNIFE_count.ToString();
        bossProgress.text = GameController_G.Instance.allUnLockBossKnifes.Count.ToString() + "/" + GameSettingConst_G._KNIFE_ALLBOSSKNIFE_count.ToString();
        VipProgress.text = GameController_G.Instance.allUnLockVipKnifes.Count.ToString() + "/" + GameSettingConst_G._KNIFE_ALLVIPKNIFE_count.ToString();
        packProgress.text = GameController_G.Instance.allUnLockVipKnifes.Count.ToString() + "/" + GameSettingConst_G._KNIFE_ALLVIPKNIFE_count.ToString();
    }
    /// <summary>
    /// 返回按钮触发函数
    /// </summary>
    private void BackButtonClick()
    {
        // Both panels are looked up by name on each click; the selection panel is hidden before
        // the main panel is shown.
        UIManager_G.instance.GetWidget("ShopPageSelectPanel_P", "ShopPageSelectPanel_P").SetActive(false);
        UIManager_G.instance.GetWidget("MainPanel_P", "MainPanel_P").SetActive(true);
    }
}
