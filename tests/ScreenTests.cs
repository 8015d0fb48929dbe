// The quit dialog, settings, the shop page select panel, the visit and
// rate buttons, analytics events from the buttons, and sounds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// Splits the output at each echoed "&gt; show" and keeps the text up to the next command
    /// prompt. Element 0 is the text before the first show, so Show(output, 1) is the first show.
    /// </summary>
    static string Show(string output, int n) =>
        output.Split(new[] { "> show" }, System.StringSplitOptions.None)[n].Split(new[] { "\n> " }, System.StringSplitOptions.None)[0];

    [Fact]
    public void BackKeyOpensTheQuitDialogNoClosesItYesQuitsAndSavesTheLastKnife()
    {
        string player = HostSession.NewPlayer();
        HostSession.Play(player, "quit");
        // Unlocking knife_0_2 lets the shop's "pick knife_0_2" select it.
        PlayerDb.Scalar(player, PlayerDb.Game, "update KnifeInfoTable set KnifeUnLock = 1 where KnifeName = @p0", "knife_0_2");

        // Escape on the main panel opens the quit dialog and No closes it. Escape inside the knife
        // shop does not open it. Back to the main panel, then Escape and Yes close the app, saving
        // the knife picked in the shop.
        string output = HostSession.Play(player, "key escape", "show", "click QuitGamePanel_P No_FW", "show",
            "click MainPanel_P KnifeShop_FW", "pick knife_0_2", "key escape", "show", "click KnifeShopPanel_P BackButton_FW",
            "key escape", "click QuitGamePanel_P Yes_FW", "show");
        Assert.Contains("[QuitGamePanel_P]", Show(output, 1));
        Assert.DoesNotContain("[QuitGamePanel_P]", Show(output, 2));
        Assert.DoesNotContain("[QuitGamePanel_P]", Show(output, 3));
        Assert.Contains("[analytics] Play_KnifeShopButtonClick", output);
        Assert.Contains("the game closed the app", output);
        Assert.Equal("knife_0_2", PlayerDb.Scalar(player, PlayerDb.Game, "select LastKnifeName from PlayerTable"));
    }

    [Fact]
    public void SettingsTogglesPersistBackClosesAndAdButtonsShowPricesOrPurchased()
    {
        string player = HostSession.NewPlayer();
        // A new player starts with sound and vibration on, so these clicks turn both off. The
        // store answers both ad-removal clicks unpaid, so the prices stay. The back button then
        // closes the panel.
        string first = HostSession.Play(player, "click MainPanel_P SettingButton_FW", "show", "click SettingPanel_P OnSoundToggle",
            "click SettingPanel_P OnVibrationToggle", "click SettingPanel_P ADS_btn", "click SettingPanel_P ADS_ContinueAD_btn",
            "click SettingPanel_P SettingPanelBackBtn", "show", "quit");
        string opened = Show(first, 1);
        Assert.Contains("OnSoundToggle [on]", opened);
        Assert.Contains("OnVibrationToggle [on]", opened);
        // Dropping carriage returns lets the two-line pattern match whatever line endings the
        // output has.
        Assert.Contains("ADS_ContinueAD_btn (button)\n  Price: \"$2.99\"", opened.Replace("\r", ""));
        Assert.Contains("ADS_btn (button)\n  Price: \"$1.99\"", opened.Replace("\r", ""));
        Assert.Contains("[analytics] Play_OnADS_btnClick", first);
        Assert.Contains("[analytics] Play_OnADS_ContinueAD_btnClick", first);
        Assert.DoesNotContain("[SettingPanel_P]", Show(first, 2));

        // With this ad type, the banner-and-interstitial removal counts as bought: its button is
        // hidden and "Purchased" is shown, while the continue-ad button keeps its price.
        PlayerDb.Scalar(player, PlayerDb.Game, "update PlayerTable set m_AdType = @p0", (int)Player.ADType.BannerAndITTalAD);
        string second = HostSession.Play(player, "click MainPanel_P SettingButton_FW", "show",
            "click SettingPanel_P OnSoundToggle", "click SettingPanel_P OnVibrationToggle", "quit");
        string reopened = Show(second, 1).Replace("\r", "");
        // The off state from the first session was saved. The clicks that follow turn both back
        // on, which is stored as 1.
        Assert.Contains("OnSoundToggle [off]", reopened);
        Assert.Contains("OnVibrationToggle [off]", reopened);
        Assert.Contains("ADS_ContinueAD_btn (button)\n  Price: \"$2.99\"", reopened);
        Assert.DoesNotContain("ADS_btn (button)", reopened);
        Assert.Contains("Price: \"Purchased\"", reopened);
        Assert.Equal(1L, PlayerDb.Scalar(player, PlayerDb.Game, "select PlayerAudioState from PlayerTable"));
        Assert.Equal(1L, PlayerDb.Scalar(player, PlayerDb.Game, "select PlayerShakeState from PlayerTable"));
    }

    [Fact]
    public void VisitButtonsAndTheRatePopupOpenTheStore()
    {
        List<string> commands = new List<string> { "click MainPanel_P ShareButton_FW", "show", "click MainPanel_P ClassicModeButton_FW", "wait 1" };
        // Past stage 10 (two boss stages: two boss-knife popups come first), then a knife hits a knife.
        for (int i = 0; i < 10; i++) commands.AddRange(new[] { "click StagePanel_P NextStageButton", "wait 3" });
        // After the knife hits a knife and falls, "wait 12" lets the continue countdown run out.
        // Two Back clicks close the boss knife windows of stages 5 and 10. Visit then opens the
        // store before the rate popup is answered.
        commands.AddRange(new[] { "tap", "hit knife", "wait 1", "out", "wait 12", "click BossKnifeWindows_P BackButton_FW",
            "click BossKnifeWindows_P BackButton_FW", "click RestartPanel_P VisitButton_FW", "show", "click RateGame_P YES_FW", "show", "quit" });
        string output = HostSession.Play(HostSession.NewPlayer(), commands.ToArray());

        Assert.Contains("opened URL market://details?id=YOUR_APP_PACKAGE_ID", Show(output, 1));
        Assert.Contains("[analytics] Play_VisitBtnClick", output);
        Assert.Contains("[analytics] Play_Classic", output);
        string restart = Show(output, 2);
        Assert.Contains("[RateGame_P]", restart);
        Assert.Contains("opened URL market://details?id=YOUR_APP_PACKAGE_ID", restart);
        Assert.DoesNotContain("[RateGame_P]", Show(output, 3));
        // The rate popup's YES opens the store with the bundle id. The visit and share buttons use
        // the package id.
        Assert.Contains("opened URL market://details?id=YOUR_APP_BUNDLE_ID", Show(output, 3));
    }
}

[Collection("Database")]
public class InProcessScreenTests
{
    [Fact]
    public void ShopPageSelectPanelShowsProgressFromTheKnifeSetsAndBackShowsTheMainPanel()
    {
        UIManager_G ui = new GameObject("Canvas").AddComponent<UIManager_G>();
        GameObject main = new GameObject("MainPanel_P");
        main.SetActive(false);
        // Widgets are registered by screen and name. A widget inside a sub-widget is keyed by the
        // screen and sub-widget path, as in "ShopPageSelectPanel_P/Apple Knife_SW".
        ui.RegistWidget("MainPanel_P", "MainPanel_P", main);
        GameObject panel = new GameObject("ShopPageSelectPanel_P");
        panel.SetActive(false);
        ui.RegistWidget("ShopPageSelectPanel_P", "ShopPageSelectPanel_P", panel);
        Button back = new GameObject("BackButton_FW").AddComponent<Button>();
        ui.RegistWidget("ShopPageSelectPanel_P", "BackButton_FW", back.gameObject);
        Dictionary<string, Text> progress = new[] { "Apple Knife_SW", "Video Knife_SW", "BOSS Knife_SW", "VIP Knife_SW", "Knife pack_SW" }.ToDictionary(s => s, s =>
        {
            Text text = new GameObject("Progress_FW").AddComponent<Text>();
            ui.RegistWidget("ShopPageSelectPanel_P/" + s, "Progress_FW", text.gameObject);
            return text;
        });

        GameObject data = new GameObject("GameData");
        // The controller's object stays inactive, so only the knife sets assigned here feed the
        // panel.
        data.SetActive(false);
        GameController_G game = GameController_G.Instance = data.AddComponent<GameController_G>();
        KnifeInfo_G knife = new KnifeInfo_G("k", Vector3.zero, false, "k", "k", KnifeGroup.apple, 0, 0);
        // Apple progress counts the knives that are not locked: 16 minus these 3 gives "13/16".
        // The movie, boss and VIP sets count their unlocked knives: 2, 1 and 0.
        game.allLockAppleKnifes = new Dictionary<int, Dictionary<string, KnifeInfo_G>> { { 0, new Dictionary<string, KnifeInfo_G> { { "a", knife }, { "b", knife }, { "c", knife } } } };
        game.allUnLockMovieKnifes = new Dictionary<string, KnifeInfo_G> { { "m1", knife }, { "m2", knife } };
        game.allUnLockBossKnifes = new Dictionary<string, KnifeInfo_G> { { "b1", knife } };
        game.allUnLockVipKnifes = new Dictionary<string, KnifeInfo_G>();

        panel.AddComponent<ShopPageSelectButtonsEventController_G>();
        // The panel fills in its progress texts when it is activated. The knife pack set was given
        // nothing and shows 0/16.
        panel.SetActive(true);
        Assert.Equal(new[] { "13/16", "2/16", "1/16", "0/16", "0/16" }, progress.Values.Select(t => t.text));
        // Back hides the select panel and shows the main panel.
        back.onClick.Invoke();
        Assert.False(panel.activeSelf);
        Assert.True(main.activeSelf);
        Object.Destroy(ui.gameObject);
        Object.Destroy(data);
    }

    [Fact]
    public void AnInstantiatedScreenTagsItsInactiveWidgetsToo()
    {
        UIManager_G ui = new GameObject("Canvas").AddComponent<UIManager_G>();
        GameObject prefab = new GameObject("Popup_P");
        // The prefab and its Box_SW child are both inactive when the copy is made. The lookups
        // below show that the copy's widgets are still registered, under the screen name and the
        // Box_SW path.
        prefab.SetActive(false);
        GameObject box = new GameObject("Box_SW");
        box.transform.SetParent(prefab.transform, false);
        box.SetActive(false);
        new GameObject("Ok_FW").transform.SetParent(box.transform, false);
        prefab.AddComponent<UIBase_G>();

        GameObject screen = Object.Instantiate(prefab);
        screen.SetActive(true);
        screen.transform.GetChild(0).gameObject.SetActive(true);
        Assert.Same(screen.transform.GetChild(0).gameObject, ui.GetWidget("Popup_P", "Box_SW"));
        Assert.Same(screen.transform.GetChild(0).GetChild(0).gameObject, ui.GetWidget("Popup_P/Box_SW", "Ok_FW"));
        Object.Destroy(ui.gameObject);
        Object.Destroy(screen);
    }

    [Fact]
    public void SoundsPlayByNameUnlessSoundIsOffAndTheListenerFollowsTheVoiceSwitch()
    {
        AudioManager_G audio = new GameObject("Audio").AddComponent<AudioManager_G>();
        // With this player's sound state, PlayClip plays nothing and adds no AudioSource.
        GameManager.player = new Player(1, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, "knife_0_1", Player.ADType.TypeDefault, (Player.VipType)0);
        audio.PlayClip("btn");
        Assert.Empty(audio.GetComponents<AudioSource>());

        GameManager.player = new Player(1, 1, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, "knife_0_1", Player.ADType.TypeDefault, (Player.VipType)0);
        // Each clip gets its own AudioSource, so Stop("btn") stops that clip and leaves "hit"
        // playing.
        audio.PlayClip("btn");
        audio.PlayClip("hit");
        Assert.Equal(new[] { "btn", "hit" }, audio.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name));
        audio.Stop("btn");
        Assert.Equal(new[] { "hit" }, audio.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name));

        GameObject camera = new GameObject("Camera");
        AudioListener listener = camera.AddComponent<AudioListener>();
        camera.AddComponent<VoiceController_G>();
        // After the controller is added the listener is off, and SetVoice(true) turns it on.
        Assert.False(listener.enabled);
        VoiceController_G.SetVoice(true);
        Assert.True(listener.enabled);
        Object.Destroy(audio.gameObject);
        Object.Destroy(camera);
    }
}
