/*
 * Fills the boss-incoming panel from the next stage's quality and the current score each time it
 * is shown, and lets the turnplate turn again when it is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 窗口函数，boss来了窗口控制
/// </summary>
public class IsBossPanelController_G : MonoBehaviour
{
    private Transform specialBossImage;
    private Image head;
    private Text score;
    /// <summary>
    /// 窗口Awake函数
    /// </summary>
    void Awake()
    {
        specialBossImage = UIManager_G.instance.GetWidget("IsBoosPanel_P", "SpecialBossImage_FW").transform;
        head = UIManager_G.instance.GetWidget("IsBoosPanel_P", "Head_FW").GetComponent<Image>();
        score = UIManager_G.instance.GetWidget("IsBoosPanel_P", "Score_FW").GetComponent<Text>();
    }
    private void OnEnable()
    {
        // Quality 0 hides the badge and leaves the head white. Qualities 1 and 2 tint the badge
        // and head with the rare or legend colour and label the badge with the BossQuality name.
        // Any other value leaves the previous look.
        switch (LoadNextStage_G.Instance.nextStage.quality)
        {
            case 0:
                specialBossImage.gameObject.SetActive(false);
                head.color = Color.white;
                break;
            case 1:
                specialBossImage.GetComponent<Image>().color = GameSettingConst_G._QUALITY_RARE_color;
                specialBossImage.GetChild(0).GetComponent<Text>().text = BossQuality.RARE.ToString();
                head.color = GameSettingConst_G._QUALITY_RARE_color;
                specialBossImage.gameObject.SetActive(true);
                break;
            case 2:
                specialBossImage.GetComponent<Image>().color = GameSettingConst_G._QUALITY_LEGEND_color;
                specialBossImage.GetChild(0).GetComponent<Text>().text = BossQuality.LEGEND.ToString();
                head.color = GameSettingConst_G._QUALITY_LEGEND_color;
                specialBossImage.gameObject.SetActive(true);
                break;
            default:
                break;
        }
        score.text = KnifeHitControl_G.Instance.score.ToString();
    }
    void OnDisable()
    {
        TurnplateTurn_G.Instance.isStopped = false;
    }
}
