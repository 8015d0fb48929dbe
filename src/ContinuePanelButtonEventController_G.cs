/*
 * Drives the countdown panel shown when a run is lost. Awake caches the widgets and wires the two
 * buttons. OnEnable refills the score, the stage name and a fresh countdown, and Update then
 * counts down once per second until zero, when it gives up. Continuing goes through a reward video
 * request, or straight to ContinueBtnPresent for the allAd player type, while giving up marks the
 * game over. Hiding the panel by either route lets OnDisable restart the turnplate and re-enable
 * shooting.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ui面板，失败/暂停面板的按钮事件及方法
/// </summary>
public class ContinuePanelButtonEventController_G : MonoBehaviour
{
    public static ContinuePanelButtonEventController_G instance;
    private const int RewardVideoAdMode = WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob;
    private float tickTimer = 0;
    private float elapsedTime = 0;
    private Text score;
    private Transform stageHead;
    private Text currentStage;
    private Text remaindTime;
    private Button continueBtn;
    private Button restartBtn;
    /// <summary>
    /// While true, Update returns at once, so neither the countdown nor the restart-button delay
    /// advances.
    /// </summary>
    public static bool isLoading = false;
    private Image circle;
    /// <summary>
    /// Ui面板的Awake函数
    /// </summary>
    void Awake()
    {
        instance = this;
        score = UIManager_G.instance.GetWidget("ContinuePanel_P", "Score_FW").GetComponent<Text>();
        stageHead = UIManager_G.instance.GetWidget("ContinuePanel_P", "StageHead_FW").transform;
        currentStage = UIManager_G.instance.GetWidget("ContinuePanel_P", "CurrentStage_FW").GetComponent<Text>();
        remaindTime = UIManager_G.instance.GetWidget("ContinuePanel_P", "Timer_FW").GetComponent<Text>();
        continueBtn = UIManager_G.instance.GetWidget("ContinuePanel_P", "ContinueButton_FW").GetComponent<Button>();
        restartBtn = UIManager_G.instance.GetWidget("ContinuePanel_P", "ReStartButton_FW").GetComponent<Button>();
        circle = remaindTime.transform.parent.GetComponent<Image>();
        continueBtn.onClick.AddListener(ContinueBtnClick);
        restartBtn.onClick.AddListener(RestartBtnClick);
        // For the allAd player type the button's first child is hidden and its content centered;
        // other types show that child and left-align it.
        if (GameManager.player.m_AdType == Player.ADType.allAd)
        {
            continueBtn.transform.GetChild(0).gameObject.SetActive(false);
            continueBtn.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
        }
        else
        {
            continueBtn.transform.GetChild(0).gameObject.SetActive(true);
            continueBtn.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleLeft;
        }
        // After a purchase completes, the button switches to the same centered layout used for
        // allAd.
        MyIAPManager.Instance.PurchaseProcessingCompleteEvent += (delegate ()
        {
            continueBtn.transform.GetChild(0).gameObject.SetActive(false);
            continueBtn.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
        });
    }
    /// <summary>
    /// UI面板的OnEnable函数
    /// </summary>
    void OnEnable()
    {
        score.text = KnifeHitControl_G.Instance.score.ToString();
        currentStage.text = LoadNextStage_G.Instance.stageName.text;
        switch (LoadNextStage_G.Instance.currentStage.quality)
        {
            case 0:
                currentStage.color = Color.white;
                break;
            case 1:
                currentStage.color = GameSettingConst_G._QUALITY_RARE_color;
                break;
            case 2:
                currentStage.color = GameSettingConst_G._QUALITY_LEGEND_color;
                break;
            default:
                break;
        }
        restartBtn.gameObject.SetActive(false);
        // The remaining seconds live only in this Text; Update parses it every frame and rewrites
        // it on each tick.
        remaindTime.text = GameSettingConst_G._CONTINUE_CONTINUEWAIT_time.ToString();
        circle.fillAmount = 1;
        elapsedTime = 0;
        tickTimer = 0;
        LoadNextStage_G.Instance.DeployStageHead(stageHead);
    }
    /// <summary>
    /// Ui面板的Update函数
    /// </summary>
    void Update()
    {
        if (isLoading)
        {
            return;
        }
        // Checked before the decrement, so GiveUp runs on the frame after the text reaches 0.
        if (int.Parse(remaindTime.text) == 0)
        {
            GiveUp();
            return;
        }
        // Subtracting 1 keeps the fractional remainder, so ticks stay aligned to whole seconds;
        // e.g. a tickTimer of 1.02 becomes 0.02.
        if (tickTimer >= 1)
        {
            remaindTime.text = (int.Parse(remaindTime.text) - 1).ToString();
            AudioManager_G.Instace.PlayClip("time");
            tickTimer--;
        }
        // The restart button stays hidden for the first 3 seconds of the countdown.
        if (!restartBtn.gameObject.activeSelf && elapsedTime >= 3)
        {
            restartBtn.gameObject.SetActive(true);
        }
        tickTimer += Time.deltaTime;
        elapsedTime += Time.deltaTime;
        // The ring drains linearly: with a wait of 5 and 2 seconds elapsed it shows (5 - 2) / 5 =
        // 0.6.
        circle.fillAmount = (GameSettingConst_G._CONTINUE_CONTINUEWAIT_time - elapsedTime) / GameSettingConst_G._CONTINUE_CONTINUEWAIT_time;
    }
    void OnDisable()
    {
        TurnplateTurn_G.Instance.isStopped = false;
        KnifeHitControl_G.Instance.canShoot = true;
    }
    /// <summary>
    /// 点击继续按钮触发的函数
    /// </summary>
    public void ContinueBtnClick()
    {
        if (GameManager.player.m_AdType != Player.ADType.allAd)
        {
            FireBaseCore.logEvent(FireBaseEvents.Play_ContinueBtnClick);
            // isLoading is set only when OnLoadingShowAd returns false, which pauses the countdown
            // while the reward video request runs.
            if (!RestartPanelButtonEventController_G.OnLoadingShowAd(WKAdMode.RewardVedioShowType.Continue))
            {
                isLoading = true;
            }
            WKAdPlacement.getRewardVedioAd(gameObject, RewardVideoAdMode, MainPanelButtonsEventController_G.rewardListener);
        }
        else
        {
            ContinueBtnPresent();
        }
    }
    /// <summary>
    /// 继续按钮触发函数
    /// </summary>
    public void ContinueBtnPresent()
    {
        // A new knife is created and made current before hiding, and hiding runs OnDisable, which
        // re-enables shooting.
        KnifeHitControl_G.Instance.currentKnife = KnifeHitControl_G.Instance.CreateKnife().transform;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击重新开始按钮触发的函数
    /// </summary>
    public void RestartBtnClick()
    {
        FireBaseCore.logEvent(FireBaseEvents.Play_RestartBtnClick);
        GiveUp();
    }
    /// <summary>
    /// 放弃游戏的函数
    /// </summary>
    public void GiveUp()
    {
        // Both the countdown reaching zero and the restart button end here: game over is marked
        // before the panel hides.
        KnifeHitControl_G.Instance.overState = OverState.GameOver;
        KnifeController_G.gameOver();
        gameObject.SetActive(false);
    }
}
