/*
 * Drives the end-of-run panel: on enable it fills the stage and score labels, pops a boss-knife
 * unlock window or a rate prompt, and reconfigures a multi-purpose promo button. SetPumBtnState
 * picks that button's role, a reward ad when a video exists or otherwise a random pick among mode
 * switch, knife shop and settings panel. SetPumBtnByPumBtnState rebuilds the button only when that
 * role changed. The other buttons close this panel and open the stage, main or shop panel, and on
 * disable the best stage is stored for the next rate check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RestartPanelButtonEventController_G : MonoBehaviour
{
    Text stageText;
    Text scoreText;
    Button homeBtn;
    Button restartBtn;
    Button visitBtn;
    UnityAction visitBtnClick;
    Button knifeShopBtn;
    Button shareBtn;
    Button ADForAppleBtn;
    PumButtonState pumBtnState;
    /// <summary>
    /// Recreates the static unlock list on each Awake and caches widgets by name; the promo
    /// button's listener added here is dropped when SetPumBtnByPumBtnState clears listeners on a
    /// state change.
    /// </summary>
    void Awake()
    {
        allUnLockStage = new List<StageInfo_G>();
        homeBtn = UIManager_G.instance.GetWidget("RestartPanel_P", "HomeButton_FW").GetComponent<Button>();
        stageText = UIManager_G.instance.GetWidget("RestartPanel_P", "Stage_FW").GetComponent<Text>();
        scoreText = UIManager_G.instance.GetWidget("RestartPanel_P", "Score_FW").GetComponent<Text>();
        restartBtn = UIManager_G.instance.GetWidget("RestartPanel_P", "ReStartButton_FW").GetComponent<Button>();
        knifeShopBtn = UIManager_G.instance.GetWidget("RestartPanel_P", "KnifeShop_FW").GetComponent<Button>();
        ADForAppleBtn = UIManager_G.instance.GetWidget("RestartPanel_P", "MovieButton_FW").GetComponent<Button>();
        visitBtn = UIManager_G.instance.GetWidget("RestartPanel_P", "VisitButton_FW").GetComponent<Button>();
        GetComponent<Button>();
        restartBtn.onClick.AddListener(RestartBtnClick);
        homeBtn.onClick.AddListener(HomeBtnClick);
        //购买刀具
        knifeShopBtn.onClick.AddListener(KnifeShopBtnClick);
        ADForAppleBtn.onClick.AddListener(ADForAppleBtnClick);
        //访问
        visitBtn.onClick.AddListener(VisitBtnClick);
    }

    private void OnEnable()
    {
        scoreText.text = KnifeHitControl_G.Instance.score.ToString();
        stageText.text = "STAGE " + LoadNextStage_G.Instance.stageIndex;
        //allUnLockStage设置
        if (allUnLockStage.Count > 0)
        {
            // Only the first queued unlock is shown; the rate prompt is considered only when no
            // boss stage was unlocked.
            PopUpWindowsController_G.instance.PopUpUnlockBossKnifeWindows(allUnLockStage[0]);
        }
        else
        {
            PopUpRateWindows();
        }
        // SetVisitBtn fills visitBtnClick by ref, and VisitBtnClick invokes it later.
        MainPanelButtonsEventController_G.SetVisitBtn(ref visitBtnClick, visitBtn);
        SetPumBtnByPumBtnState();
    }

    private void OnDisable()
    {
        // Stores the higher of the slide and classic best stages, so 7 and 12 give 12;
        // PopUpRateWindows compares against it on the next run.
        LoadNextStage_G.originalMaxStage = GameManager.player.MaxStage >= GameManager.player.MaxStage_Classic ? GameManager.player.MaxStage : GameManager.player.MaxStage_Classic;
    }

    public void RestartBtnClick()
    {
        UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").SetActive(true);
        gameObject.SetActive(false);
    }

    public void HomeBtnClick()
    {
        UIManager_G.instance.GetWidget("MainPanel_P", "MainPanel_P").SetActive(true);
        gameObject.SetActive(false);
    }

    public void KnifeShopBtnClick()
    {
        UIManager_G.instance.GetWidget("KnifeShopPanel_P", "KnifeShopPanel_P").SetActive(true);
        KnifeShopButtonsEventController_G.lastPanel = gameObject;
        gameObject.SetActive(false);
    }

    public void VisitBtnClick()
    {
        visitBtnClick.Invoke();
    }

    public void ADForAppleBtnClick()
    {
        // Shows a reward video now if one is ready, otherwise opens the loading panel that waits
        // for one, then requests a reward video with
        // MainPanelButtonsEventController_G.rewardListener.
        OnLoadingShowAd(WKAdMode.RewardVedioShowType.GetCoin);
        WKAdPlacement.getRewardVedioAd(gameObject, WKAdMode.Seq_FB_Admob_FB_Admob_FB_Admob, MainPanelButtonsEventController_G.rewardListener);
    }

    /// <summary>
    /// Returns true only when the chosen state differs from the current one, which tells the caller
    /// to rebuild the button. Without a video, the int overload of Random.Range(0, 9) gives 0 to 8:
    /// 0–1 (2 in 9) picks OtherMode, 2–4 (3 in 9) KnifeShop, and 5–8 (4 in 9) RemoveAd.
    /// </summary>
    public bool SetPumBtnState()
    {
        if (WKVideoAdRequester.VideoExists())
        {
            if (pumBtnState == PumButtonState.RewadrAd)
            {
                return false;
            }
            pumBtnState = PumButtonState.RewadrAd;
            return true;
        }
        else
        {
            float roll = UnityEngine.Random.Range(0, 9);
            if (roll < 2)
            {
                // OtherMode counts as unchanged only if the face for the current mode is showing
                // (child 4 in classic, 3 in slide); after a mode switch the other face is active,
                // so true is returned to rebuild it.
                if (pumBtnState == PumButtonState.OtherMode && ADForAppleBtn.transform.GetChild(KnifeHitControl_G.Instance.gameMode == GameMode.ClassicMode ? 4 : 3).gameObject.activeSelf)
                {
                    return false;
                }
                pumBtnState = PumButtonState.OtherMode;
                return true;
            }
            else if (roll < 5)
            {
                if (pumBtnState == PumButtonState.KnifeShop)
                {
                    return false;
                }
                pumBtnState = PumButtonState.KnifeShop;
                return true;
            }
            else
            {
                if (pumBtnState == PumButtonState.RemoveAd)
                {
                    return false;
                }
                pumBtnState = PumButtonState.RemoveAd;
                return true;
            }
        }
    }

    /// <summary>
    /// Returns true when a video was shown at once. Otherwise it returns false, puts the loading
    /// panel into ad mode and leaves a callback that shows the video and hides the panel once one
    /// exists.
    /// </summary>
    public static bool OnLoadingShowAd(WKAdMode.RewardVedioShowType type)
    {
        if (WKVideoAdRequester.VideoExists())
        {
            WKAdPlacement.showRewardVedioAd(WKAdMode.Seq_FB_Admob_FB_Admob_U3_FB_Admob, type);
            return true;
        }
        else
        {
            LoadingPanel.onLoadingState = OnLoadingState.Ad;
            LoadingPanel.onAdLoadingEvent = () =>
            {
                if (WKVideoAdRequester.VideoExists())
                {
                    WKAdPlacement.showRewardVedioAd(WKAdMode.Seq_FB_Admob_FB_Admob_U3_FB_Admob, type);
                    LoadingPanel.m_LoadingPanel.SetActive(false);
                }
            };
            LoadingPanel.m_LoadingPanel.SetActive(true);
            return false;
        }
    }

    public void SetPumBtnByPumBtnState()
    {
        // On a state change, all listeners are cleared and a sound-and-log listener is added
        // first; the previous state's face child is hidden and the new one shown with its action.
        // Face children are 0 reward ad, 1 remove-ad, 2 knife shop, and 3 and 4 mode switch.
        PumButtonState lastPumBtnState = pumBtnState;
        if (SetPumBtnState())
        {
            ADForAppleBtn.onClick.RemoveAllListeners();
            ADForAppleBtn.onClick.AddListener(delegate
            {
                AudioManager_G.Instace.PlayClip("btn");
                FireBaseCore.logEvent(FireBaseEvents.Play_NoThanksBtnClick);
            });
            switch (lastPumBtnState)
            {
                case PumButtonState.RewadrAd:
                    ADForAppleBtn.transform.GetChild(0).gameObject.SetActive(false);
                    break;
                case PumButtonState.RemoveAd:
                    ADForAppleBtn.transform.GetChild(1).gameObject.SetActive(false);
                    break;
                case PumButtonState.KnifeShop:
                    ADForAppleBtn.transform.GetChild(2).gameObject.SetActive(false);
                    break;
                case PumButtonState.OtherMode:
                    ADForAppleBtn.transform.GetChild(3).gameObject.SetActive(false);
                    ADForAppleBtn.transform.GetChild(4).gameObject.SetActive(false);
                    break;

                default:
                    break;
            }
            switch (pumBtnState)
            {
                case PumButtonState.RewadrAd:
                    ADForAppleBtn.transform.GetChild(0).gameObject.SetActive(true);
                    ADForAppleBtn.onClick.AddListener(ADForAppleBtnClick);
                    break;
                case PumButtonState.RemoveAd:
                    ADForAppleBtn.transform.GetChild(1).gameObject.SetActive(true);
                    ADForAppleBtn.onClick.AddListener(delegate
                    {
                        UIManager_G.instance.GetWidget("SettingPanel_P", "SettingPanel_P").SetActive(true);
                    });
                    break;
                case PumButtonState.KnifeShop:
                    ADForAppleBtn.transform.GetChild(2).gameObject.SetActive(true);
                    ADForAppleBtn.onClick.AddListener(KnifeShopBtnClick);
                    break;
                case PumButtonState.OtherMode:
                    // The mode-switch listener is added before RestartBtnClick, so gameMode has
                    // already changed when the stage panel is re-enabled.
                    switch (KnifeHitControl_G.Instance.gameMode)
                    {
                        case GameMode.ClassicMode:
                            ADForAppleBtn.transform.GetChild(4).gameObject.SetActive(true);
                            ADForAppleBtn.onClick.AddListener(delegate { KnifeHitControl_G.Instance.gameMode = GameMode.SlideKnifeMode; });
                            break;
                        case GameMode.SlideKnifeMode:
                            ADForAppleBtn.transform.GetChild(3).gameObject.SetActive(true);
                            ADForAppleBtn.onClick.AddListener(delegate { KnifeHitControl_G.Instance.gameMode = GameMode.ClassicMode; });
                            break;
                        default:
                            break;
                    }
                    ADForAppleBtn.onClick.AddListener(RestartBtnClick);
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Filled by KnifeHitControl_G.ClassicVictory when a boss stage unlocks for the first time, and
    /// recreated empty in Awake.
    /// </summary>
    public static List<StageInfo_G> allUnLockStage;
    public static bool PopUpRateWindows()
    {
        // Shows the rate prompt only on a run that passes stage 10 when the stored best had not: a
        // stored best of 8 and a stageIndex of 11 show it, while a stored best of 12 never does.
        if (LoadNextStage_G.originalMaxStage > 10)
        {
            return false;
        }
        else
        {
            if (LoadNextStage_G.Instance.stageIndex > 10)
            {
                PopUpWindowsController_G.instance.PopUpWindows("RateGame_P", WindowsKind.nothing);
                return true;
            }
            return false;
        }
    }
}
