/*
 * Runs the settings panel. The sound and vibration toggles write 1 or 0 into the player's
 * AudioState and ShakeState. The two ad buttons only log analytics events. The back button hides
 * the panel. Listeners are attached in Awake, before Start sets the toggles from the stored state,
 * so that initial sync also goes through the change handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanelScript : UIhandler
{
    private Toggle OnSoundToggle;
    private Toggle OnVibrationToggle;
    private Button ADS_ContinueAD_btn;
    private Button ADS_btn;

    private Button m_backBtn;

    private void Awake()
    {
        OnSoundToggle = this.GetByComponentName<Toggle>("OnSoundToggle");
        OnVibrationToggle = this.GetByComponentName<Toggle>("OnVibrationToggle");
        ADS_ContinueAD_btn = this.GetByComponentName<Button>("ADS_ContinueAD_btn");
        ADS_btn = this.GetByComponentName<Button>("ADS_btn");
        m_backBtn = this.GetByComponentName<Button>("SettingPanelBackBtn");
        m_backBtn.onClick.AddListener(OnBackBtnClick);
        ADS_ContinueAD_btn.onClick.AddListener(OnADS_ContinueAD_btnClick);
        ADS_btn.onClick.AddListener(OnADS_btnClick);
        OnSoundToggle.onValueChanged.AddListener(OnSoundToggleValueChange);
        OnVibrationToggle.onValueChanged.AddListener(OnVibrationToggleValueChange);
    }

    private void Start()
    {
        Initialize();
    }

    /// <summary>
    /// This only deactivates the panel. It is not destroyed, so reopening it runs no Awake or Start
    /// again.
    /// </summary>
    private void OnBackBtnClick()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only an analytics event is logged here. No purchase call is made from this handler.
    /// </summary>
    private void OnADS_btnClick()
    {
        FireBaseCore.logEvent( FireBaseEvents.Play_OnADS_btnClick );
    }

    private void OnADS_ContinueAD_btnClick()
    {
        FireBaseCore.logEvent( FireBaseEvents.Play_OnADS_ContinueAD_btnClick );
    }

    //振动开关
    private void OnVibrationToggleValueChange(bool isOn)
    {
        // The stored value is 1 for on and 0 for off. PlayClip in AudioManager_G compares
        // AudioState with 0.
        if (isOn)
        {
            GameManager.player.ShakeState = 1;
        }
        else
        {
            GameManager.player.ShakeState = 0;
        }
    }

    //声音开关
    void OnSoundToggleValueChange(bool isOn)
    {
        if (isOn)
        {
            GameManager.player.AudioState = 1;
        }
        else
        {
            GameManager.player.AudioState = 0;
        }
    }

    //初始化开关默认状态
    private void Initialize()
    {

        // Each stored value is checked against 0 and 1 separately. Any other stored value leaves
        // the toggle at its scene default.
        if (GameManager.player.AudioState == 0)
        {
            OnSoundToggle.isOn = false;
        }
        if (GameManager.player.AudioState == 1)
        {
            OnSoundToggle.isOn = true;
        }
        if (GameManager.player.ShakeState == 0)
        {
            OnVibrationToggle.isOn = false;
        }
        if (GameManager.player.ShakeState == 1)
        {
            OnVibrationToggle.isOn = true;

        }

    }

}
