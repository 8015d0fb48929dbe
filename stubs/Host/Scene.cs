// Stand-in for the engine's player: the scene the engine would load (the Canvas, its panels and
// widgets with the components and child indexes the scripts read) and the prefabs that Resources
// hands out. Scripts are added in the project's script execution order: UIManager_G, the Canvas
// scripts (GameManager first), the UI registration scripts (UIBase_G, UISubManager_G,
// UIBehaviour_G, parents before children), then the panel scripts, so every Awake finds what it
// reads. Panels that start hidden wake with the scene and hide on their first frame
// (DisableAfterAwake_G), as the scripts need their widgets registered.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Load builds in code the objects, prefabs and serialised values that Unity would read from a
/// scene file. In Unity, AddComponent on an active object runs Awake and OnEnable before it
/// returns, so each script here wakes when it is added, before any later script exists. In a loaded
/// scene, by contrast, every object is in place before any Awake runs. Canvas is the only state
/// kept after Load.
/// </summary>
static class Scene
{
    public static GameObject Canvas;

    static GameObject Node(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (!active) go.SetActive(false);
        return go;
    }

    static GameObject With<T>(this GameObject go) where T : Component { go.AddComponent<T>(); return go; }

    static GameObject Text(GameObject parent, string name, string text = "")
    {
        GameObject go = Node(parent, name);
        go.AddComponent<Text>().text = text;
        return go;
    }

    static GameObject Button(GameObject parent, string name)
    {
        GameObject go = Node(parent, name).With<Image>();
        go.AddComponent<Button>();
        return go;
    }

    static Animator HidingAnimator(GameObject go)
    {
        Animator animator = go.AddComponent<Animator>();
        animator.behaviours.Add(new KnifeHitedBehaviour());
        return animator;
    }

    /// <summary>Adds a script whose serialised fields the scene sets before its Awake runs.</summary>
    static T Serialised<T>(GameObject go, Action<T> set) where T : MonoBehaviour
    {
        // Unity holds back Awake for a component added to an inactive object until that object
        // becomes active, so set runs first and restoring the flag starts Awake. Unlike a loaded
        // scene, switching the object off and on also sends OnDisable and OnEnable to every script
        // already on it or below it. For the setting panel, that includes SettingPanelScript, the
        // ToggleScripts and the UIBehaviour_G widgets. If the object was inactive before the call,
        // Awake still waits until something activates it.
        bool active = go.activeSelf;
        go.SetActive(false);
        T script = go.AddComponent<T>();
        set(script);
        go.SetActive(active);
        return script;
    }

    static IEnumerable<Transform> PreOrder(Transform t)
    {
        yield return t;
        foreach (Transform child in t)
            foreach (Transform d in PreOrder(child)) yield return d;
    }

    // ------------------------------------------------------------------ prefabs

    static GameObject Prefab(string name)
    {
        GameObject root = new GameObject(name);
        Resources.Register("Prefabs/" + name, root);
        return root;
    }

    static void RegisterPrefabs()
    {
        GameObject shootKnife = Prefab("ShootKnife").With<Image>().With<Collider2D>().With<Rigidbody2D>().With<KnifeController_G>();
        ((RectTransform)shootKnife.transform).sizeDelta = new Vector2(60, 200);

        GameObject otherKnife = Prefab("OtherKnife").With<Image>().With<Collider2D>().With<Rigidbody2D>();
        otherKnife.tag = "Other";
        ((RectTransform)otherKnife.transform).sizeDelta = new Vector2(60, 200);

        GameObject apple = Prefab("Apple").With<Image>().With<Collider2D>().With<Rigidbody2D>();
        apple.tag = "Apple";
        GameObject appleHit = Node(apple, "HitEffect", false);
        appleHit.AddComponent<Animator>().behaviours.Add(new AppleHitedBehaviour());

        GameObject turnplate = Prefab("Turnplate");
        turnplate.tag = "Target";
        ((RectTransform)turnplate.transform).sizeDelta = new Vector2(600, 600);
        turnplate.With<Collider2D>().With<Animation>().With<TurnplateTurn_G>();
        Node(turnplate, "Image").With<Image>();
        Node(turnplate, "WhiteEffect", false).With<Image>().With<DisableAfterEnable_G>();

        Prefab("KnifeIcon").With<Image>().tag = "KnifeIcon";

        GameObject appleEffect = Prefab("AppleImpactEffect").With<ParticleSystem>().With<ParticleSystemRenderer>();
        Node(appleEffect, "Right").With<ParticleSystem>().With<ParticleSystemRenderer>();

        Prefab("MoveUpText").With<Text>().With<TextMoveUpAndDisappear_G>();

        GameObject bossWindows = Prefab("BossKnifeWindows_P").With<Image>().With<Animation>().With<UIBase_G>().With<PopUpBossKnifeWindows_G>();
        Button(bossWindows, "BackButton_FW");
        Button(bossWindows, "EquipButton_FW");
        Node(bossWindows, "CurrentKnife_FW").With<Image>();

        GameObject quit = Prefab("QuitGamePanel_P").With<Image>().With<UIBase_G>().With<PopUpQuitGameWindows_G>();
        Button(quit, "Yes_FW");
        Button(quit, "No_FW");

        GameObject rate = Prefab("RateGame_P").With<Image>().With<UIBase_G>().With<PopUpRateGameWindows_G>();
        Button(rate, "YES_FW");
        Button(rate, "NO_FW");

        Prefab("ImpactEffect").With<ParticleSystem>().With<ParticleSystemRenderer>();
        Prefab("TurnplateImpactEffect").With<ParticleSystem>().With<ParticleSystemRenderer>();
    }

    // ------------------------------------------------------------------ scene

    public static void Load()
    {
        RegisterPrefabs();

        Node(null, "Main Camera").With<AudioListener>();
        GameObject voice = Node(null, "VoiceController").With<AudioListener>();

        Canvas = Node(null, "Canvas");
        GameObject stage = Node(Canvas, "StagePanel_P");
        GameObject main = Node(Canvas, "MainPanel_P");
        GameObject shop = Node(Canvas, "KnifeShopPanel_P");
        GameObject pageSelect = Node(Canvas, "ShopPageSelectPanel_P");
        GameObject setting = Node(Canvas, "SettingPanel_P");
        GameObject cont = Node(Canvas, "ContinuePanel_P");
        GameObject restart = Node(Canvas, "RestartPanel_P");
        GameObject isBoss = Node(Canvas, "IsBoosPanel_P");
        GameObject bossDefeated = Node(Canvas, "BossDefeatedPanel_P");
        GameObject skillTouch = Node(Canvas, "SkillTouchPanel_P");
        GameObject present = Node(Canvas, "ShowApplePresentPanel_P");
        GameObject loading = Node(Canvas, "LoadingPanel");
        GameObject popUps = Node(Canvas, "PopUpWindows");

        // Main panel: best score and stage sit two levels inside the frames that they stretch.
        Button(main, "SettingButton_FW").With<ShowGoodsMsgBtn>();
        GameObject score = Text(Node(Node(main, "ScoreFrame"), "ScoreLine"), "Score_FW");
        GameObject best = Text(Node(Node(main, "StageFrame"), "StageLine"), "Stage_FW");
        Button(main, "ClassicModeButton_FW");
        Button(main, "PlayStart_FW");
        Button(main, "KnifeShop_FW");
        GameObject share = Button(main, "ShareButton_FW");
        Node(share, "Icon").With<Image>();

        // Stage panel: the last child holds the knife-hit flash.
        Node(stage, "KnifesRemain_FW");
        GameObject stageHead = Node(stage, "StageHead_FW");
        for (int i = 0; i < 5; i++) Node(stageHead, "Stage" + i).With<Image>();
        Text(stage, "CurrentStage_FW");
        Text(stage, "Score_FW", "0");
        GameObject grade = Node(stage, "GradeBG_FW").With<Image>();
        Text(grade, "Text", "HITS");
        Text(grade, "HitCounts");
        Node(grade, "Grade").With<Image>();
        Node(stage, "SliderLindeImage_FW").With<Image>();
        GameObject nextStage = Button(stage, "NextStageButton");
        GameObject flash = Node(stage, "KnifeHitEffect", false);
        HidingAnimator(Node(flash, "WhiteEffect").With<Image>());

        // Knife shop: five page toggles, then the header widgets; three pages of 16 slots.
        GameObject header = Node(shop, "Header_SW").With<ToggleGroup>();
        List<GameObject> pageToggles = new List<GameObject>();
        foreach (string name in new[] { "VIP_FW", "Video_FW", "Apple_FW", "BOSS_FW", "Pack_FW" })
        {
            GameObject toggle = Node(header, name).With<Image>();
            Toggle t = toggle.AddComponent<Toggle>();
            t.group = header.GetComponent<ToggleGroup>();
            t.isOn = name == "Apple_FW";
            Node(toggle, "Background").With<Image>();
            Node(toggle, "Cover", !t.isOn).With<Image>();
            pageToggles.Add(toggle);
        }
        Text(header, "Text_FW");
        Button(header, "FlipButtonRight_FW");
        Button(header, "FlipButtonLeft_FW");
        GameObject scrollbar = Node(header, "Scrollbar_FW").With<Scrollbar>();
        GameObject content = Node(header, "Content_FW");
        List<GameObject> icons = new List<GameObject>();
        for (int p = 0; p < GameSettingConst_G._PAGE_ALLKNIFE_count; p++)
        {
            GameObject page = Node(content, "Page" + p);
            for (int s = 0; s < 16; s++) icons.Add(Node(Node(page, "Slot" + s).With<Image>(), "Knife").With<Image>());
        }
        GameObject dots = Node(header, "Page_FW");
        for (int p = 0; p < GameSettingConst_G._PAGE_ALLKNIFE_count; p++) Node(dots, "Dot" + p).With<Image>();
        // The selection frame starts on the second slot of the first page.
        GameObject frame = Node(icons[1], "SelectFrame").With<Image>();
        GameObject currentKnife = Node(shop, "CurrentKnife_FW").With<Image>();
        GameObject appleUnLock = Button(shop, "AppleUnLockButton_FW");
        Text(appleUnLock, "Price");
        GameObject movieUnLock = Button(shop, "MovieUnLockButton_FW");
        Text(movieUnLock, "Price");
        GameObject bossInfo = Node(shop, "BossKnifeInfo_FW");
        Text(bossInfo, "Name");
        Text(Text(bossInfo, "State"), "Defeated");
        Node(Node(bossInfo, "Badge"), "Tick").With<Image>();
        GameObject quality = Node(bossInfo, "Quality");
        Node(quality, "Rare").With<Image>();
        Node(quality, "Legend").With<Image>();
        GameObject appleRandom = Button(shop, "AppleRandomButton_FW").With<AppleButtonClick_G>();
        Text(appleRandom, "Price");
        GameObject movieForApple = Button(shop, "MovieAppleButton_FW");
        foreach (string name in new[] { "MovieProgressSlider_FW", "BossProgressSlider_FW", "VIPProgressSlider_FW" })
        {
            GameObject slider = Node(shop, name).With<Slider>();
            Node(slider, "Background").With<Image>();
            Node(slider, "Fill Area");
            Node(slider, "Handle Slide Area");
            Text(slider, "Progress");
        }
        Button(shop, "BackButton_FW");

        // Shop page select panel.
        Button(pageSelect, "BackButton_FW");
        foreach (string name in new[] { "Apple Knife_SW", "Video Knife_SW", "BOSS Knife_SW", "VIP Knife_SW", "Knife pack_SW" })
            Text(Node(pageSelect, name), "Progress_FW");

        // Settings: the scripts find these by name.
        List<GameObject> settingToggles = new List<GameObject>();
        foreach (string name in new[] { "OnSoundToggle", "OnVibrationToggle" })
        {
            GameObject toggle = Node(setting, name).With<Toggle>();
            Node(toggle, "On").With<Image>();
            Node(toggle, "Off").With<Image>();
            settingToggles.Add(toggle);
        }
        GameObject adsContinue = Button(setting, "ADS_ContinueAD_btn");
        Text(adsContinue, "Price");
        Node(adsContinue, "Purchased").With<Image>();
        GameObject ads = Button(setting, "ADS_btn");
        Text(ads, "Price");
        Node(ads, "Purchased").With<Image>();
        Button(setting, "SettingPanelBackBtn");

        // Continue panel: the timer sits in the countdown circle.
        Text(cont, "Score_FW");
        GameObject contHead = Node(cont, "StageHead_FW");
        for (int i = 0; i < 5; i++) Node(contHead, "Stage" + i).With<Image>();
        Text(cont, "CurrentStage_FW");
        Text(Node(cont, "Circle").With<Image>(), "Timer_FW", "10");
        GameObject continueBtn = Button(cont, "ContinueButton_FW").With<HorizontalLayoutGroup>();
        Node(continueBtn, "VideoIcon").With<Image>();
        Text(continueBtn, "Label", "CONTINUE");
        Button(cont, "ReStartButton_FW").With<ButtonClickPlayAudio_G>();

        // Restart panel: the pumpkin button has one face per state.
        Button(restart, "HomeButton_FW");
        Text(restart, "Stage_FW");
        Text(restart, "Score_FW");
        Button(restart, "ReStartButton_FW");
        Button(restart, "KnifeShop_FW");
        GameObject movieBtn = Button(restart, "MovieButton_FW");
        foreach (string name in new[] { "RewardAd", "RemoveAd", "KnifeShop", "SlideMode", "ClassicMode" })
            Node(movieBtn, name, false).With<Image>();
        GameObject visit = Button(restart, "VisitButton_FW");
        Node(visit, "Icon").With<Image>();
        Button(restart, "GameRankButton_FW").With<ShowLeaderScript>();
        Button(restart, "ShareGradeButton_FW").With<ShareButtonController_G>();

        // Boss panels, skill touch panel, pumpkin present panel.
        GameObject special = Node(isBoss, "SpecialBossImage_FW").With<Image>();
        Text(special, "Quality");
        Node(isBoss, "Head_FW").With<Image>();
        Text(isBoss, "Score_FW");
        HidingAnimator(isBoss);
        HidingAnimator(bossDefeated);
        Text(skillTouch, "Text");
        Text(present, "PresentCount_FW");
        HidingAnimator(present);

        // Script execution order.
        Canvas.AddComponent<UIManager_G>();
        Canvas.AddComponent<GameManager>();
        Canvas.AddComponent<AndriodDebugTool_G>();
        Canvas.AddComponent<AndriodCrashReportTool_G>();
        Canvas.AddComponent<ShowLogTool>();
        Canvas.AddComponent<GameController_G>();
        Canvas.AddComponent<GameObjectResourcesConst_G>();
        Canvas.AddComponent<AudioManager_G>();
        Canvas.AddComponent<ADController_G>();
        voice.AddComponent<VoiceController_G>();

        foreach (Transform t in PreOrder(Canvas.transform))
        {
            if (t.name.EndsWith("_P")) t.gameObject.AddComponent<UIBase_G>();
            else if (t.name.EndsWith("_SW")) t.gameObject.AddComponent<UISubManager_G>();
            else if (t.name.EndsWith("_FW")) t.gameObject.AddComponent<UIBehaviour_G>();
        }

        popUps.AddComponent<PopUpWindowsController_G>();
        loading.AddComponent<LoadingPanel>();
        score.AddComponent<TextLengthSelfAdaption_G>();
        best.AddComponent<TextLengthSelfAdaption_G>();
        foreach (GameObject toggle in settingToggles) toggle.AddComponent<ToggleScript>();
        foreach (GameObject toggle in pageToggles) toggle.AddComponent<SelectPageController_G>();
        Material gray = new Material { name = "gray" };
        foreach (GameObject pum in new[] { movieBtn, movieForApple, movieUnLock })
            Serialised<PumButtonController_G>(pum, s => s.gray_Material = gray);
        nextStage.AddComponent<NextStage_G>();
        currentKnife.AddComponent<ImageSizeSelfAdaption_G>();
        grade.AddComponent<HideGrade>();

        foreach (GameObject icon in icons)
        {
            KnifeImageClickEvent_G click = icon.AddComponent<KnifeImageClickEvent_G>();
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
            entry.callback.AddListener(data => click.OnPointerClick());
            icon.AddComponent<EventTrigger>().triggers.Add(entry);
        }
        content.AddComponent<KnifeDefaultInfoDeploy_G>();
        frame.AddComponent<SelectFrameMove_G>();
        scrollbar.AddComponent<KnifePageMoveController_G>();
        shop.AddComponent<KnifeShopButtonsEventController_G>();

        // Fields these two read only after their Awake.
        stage.AddComponent<LoadNextStage_G>().turnplateDefaultImage = new Sprite { name = "turnplate" };
        ImpactEffectControl_G effects = stage.AddComponent<ImpactEffectControl_G>();
        effects.goldLeft = new Material { name = "goldLeft" };
        effects.goldRight = new Material { name = "goldRight" };
        effects.normalLeft = new Material { name = "normalLeft" };
        effects.normalRight = new Material { name = "normalRight" };
        stage.AddComponent<KnifeHitControl_G>();
        stage.AddComponent<DoubleHitControl_G>();

        cont.AddComponent<ContinuePanelButtonEventController_G>();
        restart.AddComponent<RestartPanelButtonEventController_G>();
        isBoss.AddComponent<IsBossPanelController_G>();
        bossDefeated.AddComponent<BossDefeatPanelController_G>();
        skillTouch.AddComponent<SkillTouchPanelController_G>();
        pageSelect.AddComponent<ShopPageSelectButtonsEventController_G>();
        setting.AddComponent<SettingPanelScript>();
        Serialised<ADBtnScript>(setting, s =>
        {
            s.ADS_ContinueAD_btn = adsContinue.GetComponent<Button>();
            s.ADS_ContinueAD_price = adsContinue.transform.GetChild(0).GetComponent<Text>();
            s.ADS_ContinueAD_Purchased = adsContinue.transform.GetChild(1);
            s.ADS_btn = ads.GetComponent<Button>();
            s.ADS_price = ads.transform.GetChild(0).GetComponent<Text>();
            s.ADS_Purchased = ads.transform.GetChild(1);
        });
        main.AddComponent<MainPanelButtonsEventController_G>();

        // The shop shows its unlock buttons and boss info only for a picked knife; it has no VIP or Pack page.
        foreach (GameObject hidden in new[] { stage, shop, pageSelect, setting, cont, restart, isBoss, bossDefeated, skillTouch, present, popUps,
            appleUnLock, movieUnLock, bossInfo, pageToggles[0], pageToggles[4] })
            hidden.AddComponent<DisableAfterAwake_G>();
    }
}
