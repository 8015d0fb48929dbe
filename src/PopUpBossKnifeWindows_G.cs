/*
 * Shows unlocked boss knives one at a time, using
 * RestartPanelButtonEventController_G.allUnLockStage as a queue. DeployBossKnifeInfo displays a
 * stage's boss knife and removes the list's first entry. The back and equip buttons then either
 * show the next pending entry, replaying the animation, or close the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ui面板，解锁boss刀的界面
/// </summary>
public class PopUpBossKnifeWindows_G : MonoBehaviour
{
    private Button backBtn;
    private Button equipBtn;
    private Image currentKnifeImage;
    Animation ani;
    private KnifeInfo_G currentKnife;
    /// <summary>
    /// Ui面板的Awake函数
    /// </summary>
    void Awake()
    {
        ani = GetComponent<Animation>();
        backBtn = UIManager_G.instance.GetWidget("BossKnifeWindows_P", "BackButton_FW").GetComponent<Button>();
        equipBtn = UIManager_G.instance.GetWidget("BossKnifeWindows_P", "EquipButton_FW").GetComponent<Button>();
        //刀图片
        currentKnifeImage = UIManager_G.instance.GetWidget("BossKnifeWindows_P", "CurrentKnife_FW").GetComponent<Image>();
        backBtn.onClick.AddListener(BackBtnClick);
        equipBtn.onClick.AddListener(EquipBtnClick);
    }
    /// <summary>
    /// 显示boss刀信息
    /// </summary>
    /// <param name="stage"></param>
    public void DeployBossKnifeInfo(StageInfo_G stage)
    {
        // Covers a call that arrives before Awake has cached the image.
        if (currentKnifeImage == null)
        {
            currentKnifeImage = UIManager_G.instance.GetWidget("BossKnifeWindows_P", "CurrentKnife_FW").GetComponent<Image>();
        }
        currentKnife = GameController_G.Instance.allKnifes[stage.bossKnifeName];
        currentKnifeImage.sprite = GameObjectResourcesConst_G.allKnifeImage_fight[currentKnife.knifeName];
        // Drops the list's first entry whichever stage was passed; on an empty list RemoveAt
        // throws ArgumentOutOfRangeException.
        RestartPanelButtonEventController_G.allUnLockStage.RemoveAt(0);
        AudioManager_G.Instace.PlayClip("unlockknife");
    }
    /// <summary>
    /// 退出窗口函数
    /// </summary>
    public void BackBtnClick()
    {
        if (RestartPanelButtonEventController_G.allUnLockStage.Count > 0)
        {
            DeployBossKnifeInfo(RestartPanelButtonEventController_G.allUnLockStage[0]);
            ani.Play();
        }
        else if (RestartPanelButtonEventController_G.PopUpRateWindows())
        {
            gameObject.SetActive(false);
        }
        else
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 装备当前刀函数
    /// </summary>
    public void EquipBtnClick()
    {
        // Equipping syncs the shop's current knife image, then chains like Back but without the
        // rate-window check.
        KnifeShopButtonsEventController_G.instance.SynchronizeKnifeShopCurrentKnifeImage(currentKnife);
        if (RestartPanelButtonEventController_G.allUnLockStage.Count > 0)
        {
            DeployBossKnifeInfo(RestartPanelButtonEventController_G.allUnLockStage[0]);
            ani.Play();
        }
        else
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
}
