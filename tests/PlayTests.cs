// Playing the stages through the host (classic and slide mode, bosses, the
// turnplate's turning, game over, continue and restart), and the scene-script rules a run does not reach.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Repeats the whole group n times and keeps its order. For example, Times(2, "tap", "hit
    /// turnplate") gives tap, hit turnplate, tap, hit turnplate.
    /// </summary>
    static IEnumerable<string> Times(int n, params string[] commands) => Enumerable.Repeat(commands, n).SelectMany(c => c);

    /// <summary>
    /// Joins the command groups, in order, into the script of one host session for this player.
    /// </summary>
    static string Play(string player, params IEnumerable<string>[] parts) => HostSession.Play(player, parts.SelectMany(p => p).ToArray());

    /// <summary>One value of the player's saved data (the device's copy of the player database).</summary>
    static object Saved(string player, string sql, params object[] args) => PlayerDb.Scalar(player, PlayerDb.Game, sql, args);

    /// <summary>
    /// Classic enters classic mode. Hit throws one knife into the turnplate. Skip uses the stage
    /// panel's next-stage button. Die throws a knife into a stuck knife and lets it fall ("out"),
    /// which ends the run.
    /// </summary>
    static readonly string[] Classic = { "click MainPanel_P ClassicModeButton_FW" };
    static readonly string[] Hit = { "tap", "hit turnplate" };
    static readonly string[] Skip = { "click StagePanel_P NextStageButton" };
    static readonly string[] Die = { "tap", "hit knife", "out" };

    [Fact]
    public void ClassicStagesScoreWithTheGradeAddPumpkinsAndTheLastKnifeLoadsTheNextStage()
    {
        string player = HostSession.NewPlayer();
        // Stage 1 takes five knives at 10 each, so it ends on 50. In stage 2, the apple knife is
        // the 6th hit in the streak, so it scores 10 x 1.2 = 12 and the total is 62. After the 2 s
        // pause the next knife is back to 10, giving 72. Stage 2 takes 6 knives and stage 3 takes
        // 7.
        string output = Play(player, Classic, new[] { "tap", "hit apple", "hit turnplate", "show" }, Times(4, Hit),
            new[] { "tap", "hit turnplate", "show", "out", "show" },
            // stage 2: the 6th hit within 1.5 s of the last is grade C (x1.2); a 2 s pause starts the streak again
            new[] { "tap", "hit apple", "hit turnplate", "show", "wait 2", "tap", "hit turnplate", "show" }, Times(4, Hit),
            new[] { "out", "show" }, Times(7, Hit), new[] { "out", "show", "quit" });
        string[] shows = HostSession.Shows(output);
        Assert.Contains("CurrentStage_FW: \"stage 1\"", shows[0]);
        Assert.Contains("Score_FW: \"10\"", shows[0]);
        Assert.Contains("MoveUpText(Clone): \"+10\"", shows[0]);
        // stage 1 is won by its 5th knife: no knife is ready any more, the knives fall, stage 2 loads
        Assert.Contains("error: no knife in flight", output);
        Assert.Contains("CurrentStage_FW: \"stage 1\"", shows[1]);
        Assert.Contains("CurrentStage_FW: \"stage 2\"", shows[2]);
        // 50 from stage 1 plus 12 for the graded hit.
        Assert.Contains("Score_FW: \"62\"", shows[3]);
        Assert.Contains("MoveUpText(Clone): \"+12\"", shows[3]);
        Assert.Contains("Score_FW: \"72\"", shows[4]);
        // stage 2 branches to "stage 3" or "stage 3_2" (both show as stage 3), whose next is stage 4
        Assert.Contains("CurrentStage_FW: \"stage 3\"", shows[5]);
        Assert.Contains("CurrentStage_FW: \"stage 4\"", shows[6]);
        Assert.DoesNotContain("[Exception]", output);
        // Each of the two plain apples (one in stage 1, one in stage 2) added 1 pumpkin.
        Assert.Equal(2L, Convert.ToInt64(Saved(player, "select PlayerGloadCount from PlayerTable")));

        // With the gold-apple skill every apple is gold and gives 2 pumpkins.
        Saved(player, "update PlayerTable set GoldGua = 1");
        // The plain "hit apple" fails because the skill turned the apple gold. The gold apple then
        // adds 2 pumpkins, so the total goes from 2 to 4.
        output = Play(player, Classic, new[] { "tap", "hit apple", "hit goldapple", "hit turnplate", "quit" });
        Assert.Contains("error: no apple on the turnplate", output);
        Assert.Equal(4L, Convert.ToInt64(Saved(player, "select PlayerGloadCount from PlayerTable")));
    }

    [Fact]
    public void DefeatedBossUnlocksItsKnifeAndStageAndTheRestartPanelOffersItThenTheRatePopup()
    {
        string player = HostSession.NewPlayer();
        // Skipping through stage 5 (a boss) reaches the rare boss of stage 10.
        string output = Play(player, Classic, Times(4, Skip), new[] { "wait 3" }, Times(5, Skip), new[] { "show", "wait 3", "show" }, Times(9, Hit),
            new[] { "out", "show" }, Die, new[] { "show", "wait 11", "show", "click BossKnifeWindows_P EquipButton_FW", "show",
            "click BossKnifeWindows_P BackButton_FW", "show", "click RateGame_P YES_FW", "show", "quit" });
        // Trace: Skip x4 reaches stage 5 (a boss), and "wait 3" lets its boss panels close. Skip
        // x5 reaches stage 10. The nine hits beat the boss and reach stage 11. The death then
        // opens the continue panel, and its 10 s countdown runs out during "wait 11", which leads
        // to the restart panel.
        string[] shows = HostSession.Shows(output);
        Assert.Contains("CurrentStage_FW: \"stage 10\"", shows[0]);
        Assert.Contains("[IsBoosPanel_P]", shows[0]);
        Assert.Contains("Quality: \"RARE\"", shows[0]);
        Assert.DoesNotContain("[IsBoosPanel_P]", shows[1]);
        Assert.Contains("[BossDefeatedPanel_P]", shows[2]);
        Assert.Contains("CurrentStage_FW: \"stage 11\"", shows[2]);
        // Dying after stage 3 opens the continue panel; its countdown gives up at 0.
        Assert.Contains("Timer_FW: \"10\"", shows[3]);
        // After the countdown, the restart panel shows the stage reached, and the boss knife
        // window comes before the rate popup.
        Assert.Contains("Stage_FW: \"STAGE 11\"", shows[4]);
        Assert.Contains("[BossKnifeWindows_P]", shows[4]);
        Assert.DoesNotContain("[RateGame_P]", shows[4]);
        Assert.Contains("[BossKnifeWindows_P]", shows[5]); // equip shows the second unlocked boss knife
        Assert.DoesNotContain("[BossKnifeWindows_P]", shows[6]);
        Assert.Contains("[RateGame_P]", shows[6]); // past stage 10 for the first time
        Assert.DoesNotContain("[RateGame_P]", shows[7]);
        Assert.Contains("opened URL market://details?id=", shows[7]);
        Assert.DoesNotContain("[Exception]", output);
        // Both boss stages unlocked their knife and were stored as unlocked stages.
        foreach (string knife in new[] { "knife_2_1", "knife_2_2" })
            Assert.Equal(1L, Convert.ToInt64(Saved(player, "select KnifeUnLock from KnifeInfoTable where KnifeName = @p0", knife)));
        foreach (string stage in new[] { "stage 5", "stage 10" })
            Assert.Equal(1L, Convert.ToInt64(Saved(player, "select UnLock from StageInfoTable where StageName = @p0", stage)));
        // Equipping from the boss knife window saved knife_2_1 as the last knife.
        Assert.Equal("knife_2_1", Saved(player, "select LastKnifeName from PlayerTable"));
    }

    [Fact]
    public void SlideModeAimsFromBelowTheTurnplateShootsOnReleaseAndStartsAtStage1B()
    {
        string player = HostSession.NewPlayer();
        // The press at y 900 is above the turnplate, so it does not aim. The presses at y 0 aim,
        // any drags in between move the aim, and the release shoots. Five such knives win stage 1
        // with 50 points.
        string output = Play(player, new[] { "click MainPanel_P PlayStart_FW", "down 0 900", "up 0 900", "hit turnplate",
            "down 0 0", "drag 300 0", "drag -300 100", "up -300 100", "hit turnplate" }, Times(4, "down 0 0", "drag 50 0", "up 50 0", "hit turnplate"),
            new[] { "out", "show", "down 0 0", "up 0 0", "hit knife", "out", "show", "click RestartPanel_P HomeButton_FW", "show", "quit" });
        string[] shows = HostSession.Shows(output);
        // a press above the turnplate does not aim; its release shoots nothing
        Assert.Contains("> hit turnplate\nerror: no knife in flight", output);
        Assert.Contains("CurrentStage_FW: \"stage 2\"", shows[0]);
        Assert.Contains("Score_FW: \"50\"", shows[0]);
        Assert.Contains("Stage_FW: \"STAGE 2\"", shows[1]);
        // The death record names the slide-mode stage with its _B suffix.
        Assert.Contains("DeadInfo2(SlidMode=stage 2_B", output);
        // the main panel shows the slide mode's best
        Assert.Contains("Score_FW: \"50\"", shows[2]);
        Assert.Contains("Stage_FW: \"2\"", shows[2]);
        Assert.DoesNotContain("[Exception]", output);
    }

    /// <summary>
    /// Reads every "turnplate z:" angle that the shows print. It parses with the invariant culture,
    /// so the decimal point reads the same under any locale.
    /// </summary>
    static float[] Angles(string output) =>
        Regex.Matches(output, @"turnplate z: ([\d.]+)").Cast<Match>().Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();

    /// <summary>
    /// Gives the signed shortest turn between two angles, in the range -180 to 180. For example,
    /// from 350 to 10: (10 - 350) % 360 = -340, then +540 = 200, then %360 = 200, then -180 = 20.
    /// Any turn of more than 180 degrees between two samples shows up as the shorter turn the other
    /// way.
    /// </summary>
    static float Turned(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

    [Fact]
    public void TurnplateTurnsByTheStagesTurnMode()
    {
        // stage 1 "0_90_1.5_500_3_0/": from 0 to 90 deg/s in 1.5 s, then 90 deg/s for good
        float[] a = Angles(Play(HostSession.NewPlayer(), Classic, Times(4, "show", "wait 0.5"), new[] { "show", "quit" }));
        Assert.True(Turned(a[0], a[1]) < Turned(a[1], a[2]) && Turned(a[1], a[2]) < Turned(a[2], a[3]), string.Join(" ", a));
        Assert.InRange(Turned(a[3], a[4]), 44f, 50f);

        // stage 2 "120_120_0_3_3_0/-120_-120_0_3_3_0/": 3 s one way at 120 deg/s, 3 s back
        a = Angles(Play(HostSession.NewPlayer(), Classic, Skip, new[] { "show", "wait 1", "show", "wait 2.5", "show", "wait 1", "show", "quit" }));
        Assert.InRange(Turned(a[0], a[1]), 115f, 130f);
        Assert.InRange(Turned(a[2], a[3]), -130f, -115f);

        // stage 14 "0_200_0.6_1.5_0_90/0_0_0_1_3_0/": speed up to 200 deg/s, turn on to the angle the
        // last correction ended at + 90, hold for 1.5 s, stand for 1 s: each round stands 90 deg on from
        // the last (without the correction it would be 360). The plate first stands at its start while
        // stage 10's boss panels close; the stage's first round corrects too, to that start + 90, so it
        // stands 30 deg on from the start (60 + 300 deg turned), not back at it.
        a = Angles(Play(HostSession.NewPlayer(), Classic, Times(13, Skip), Times(120, "wait 0.1", "show"), new[] { "quit" }));
        List<float> standing = new List<float>();
        // A stand is recorded at the third equal sample in a row, meaning the plate held still for
        // at least 0.2 s. The a[i - 3] check records each stand only once, however long it lasts.
        for (int i = 2; i < a.Length; i++)
            if (a[i] == a[i - 1] && a[i] == a[i - 2] && (i == 2 || a[i - 3] != a[i])) standing.Add(a[i]);
        Assert.True(standing.Count >= 4, string.Join(" ", a));
        // The first two stands are the start and the end of the first corrected round.
        Assert.Equal(30f, Turned(standing[0], standing[1]), 1);
        Assert.Equal(90f, Turned(standing[standing.Count - 3], standing[standing.Count - 2]), 1);
        Assert.Equal(90f, Turned(standing[standing.Count - 2], standing[standing.Count - 1]), 1);
    }

    [Fact]
    public void GameOverContinuesThroughAVideoThenTheRestartPanelsButtonsWorkAndTheSecondDeathShowsAnInterstitial()
    {
        string player = HostSession.NewPlayer();
        // Skip x3 reaches stage 4, and one Hit scores 10. The knife that hits a knife does not
        // open the continue panel until it has fallen. Continue plays a video and resumes stage 4.
        // The second death goes to the restart panel, and the third death, after the restart,
        // shows an interstitial.
        string output = Play(player, Classic, Times(3, Skip), Hit, new[] { "tap", "hit knife", "show", "out", "wait 1.2", "show",
            "click ContinuePanel_P ContinueButton_FW", "wait 0.5", "show" }, Hit, Die,
            new[] { "show", "click RestartPanel_P KnifeShop_FW", "show", "click KnifeShopPanel_P BackButton_FW", "click RestartPanel_P VisitButton_FW",
            "click RestartPanel_P ReStartButton_FW", "show" }, Hit, Die,
            new[] { "click RestartPanel_P MovieButton_FW", "wait 0.5", "click RestartPanel_P HomeButton_FW", "show", "quit" });
        string[] shows = HostSession.Shows(output);
        Assert.Contains("[StagePanel_P]", shows[0]);
        Assert.DoesNotContain("[ContinuePanel_P]", shows[0]); // only once the knife has fallen
        Assert.Contains("[ContinuePanel_P]", shows[1]);
        // The countdown starts at 10 and has run for about 1.2 s.
        Assert.Contains("Timer_FW: \"9\"", shows[1]);
        Assert.DoesNotContain("[ContinuePanel_P]", shows[2]);
        Assert.Contains("CurrentStage_FW: \"stage 4\"", shows[2]);
        Assert.Contains("Score_FW: \"20\"", shows[3]); // the continued run scored again
        Assert.Contains("Stage_FW: \"STAGE 4\"", shows[3]);
        Assert.DoesNotContain("[RateGame_P]", shows[3]);
        Assert.Contains("[KnifeShopPanel_P]", shows[4]);
        Assert.Contains("CurrentStage_FW: \"stage 1\"", shows[5]);
        Assert.Contains("opened URL market://details?id=", output);
        Assert.Contains("[MainPanel_P]", shows[6]);
        Assert.Contains("Score_FW: \"0\"", shows[6]); // the main panel shows slide mode's best only
        Assert.DoesNotContain("[Exception]", output);
        // Banner lines are dropped, so only the full-screen ads remain, in order: the continue
        // video, the interstitial at the third death, then the restart panel's movie button video.
        string ads = string.Join("\n", output.Split('\n').Where(l => l.StartsWith("[ads] ") && !l.Contains(" banner ")));
        Assert.Equal("[ads] fb video show fb_cpm1_rewardvideo_placeholder\n[ads] admob interstitial show admob_cpm1_home_placeholder\n[ads] fb video show fb_cpm1_rewardvideo_placeholder", ads);
        // 60 pumpkins come from the movie button's video alone. This run hit no apples.
        Assert.Equal(60L, Convert.ToInt64(Saved(player, "select PlayerGloadCount from PlayerTable"))); // the pumpkin button's video
        Assert.Equal(20L, Convert.ToInt64(Saved(player, "select PlayerMaxScoreClassic from PlayerTable")));
        Assert.Equal(4L, Convert.ToInt64(Saved(player, "select PlayerMaxStageClassic from PlayerTable")));
    }

    [Fact]
    public void WithAdsBoughtOffContinueIsImmediateAndNoInterstitialIsShown()
    {
        string player = HostSession.NewPlayer();
        // One session first, so the player's database exists before it is edited.
        HostSession.Play(player, "quit");
        Saved(player, "update PlayerTable set m_AdType = 2");
        // The first death's continue resumes at once, with no panel and no video. The second death
        // goes to the restart panel, and the run restarted from there dies on stage 1.
        string output = Play(player, Classic, Times(3, Skip), Hit, Die, new[] { "click ContinuePanel_P ContinueButton_FW", "show" }, Hit, Die,
            new[] { "click RestartPanel_P ReStartButton_FW" }, Hit, Die, new[] { "show", "quit" });
        string[] shows = HostSession.Shows(output);
        Assert.DoesNotContain("[ContinuePanel_P]", shows[0]);
        Assert.Contains("Stage_FW: \"STAGE 1\"", shows[1]);
        Assert.DoesNotContain("[ads] fb video", output);
        Assert.DoesNotContain("interstitial show", output);
    }
}

/// <summary>
/// The Database collection keeps these tests from running in parallel with the other tests in that
/// collection.
/// </summary>
[Collection("Database")]
public class SceneScriptRuleTests
{
    [Fact]
    public void TheKnifeImpactEffectPointsAwayFromTheTurnplateCentreAtEachHit()
    {
        UnityEngine.GameObject stage = new UnityEngine.GameObject("StagePanel_P");
        // The object stays inactive, so the added components get only what the test assigns and do
        // not run their own setup.
        stage.SetActive(false);
        LoadNextStage_G.Instance = stage.AddComponent<LoadNextStage_G>();
        LoadNextStage_G.Instance.currentTurnplate = new UnityEngine.GameObject("Turnplate").transform;
        ImpactEffectControl_G effects = stage.AddComponent<ImpactEffectControl_G>();
        ImpactEffectControl_G.effect = new UnityEngine.GameObject("ImpactEffect").AddComponent<UnityEngine.ParticleSystem>();
        // A hit 100 units to the right of the turnplate at the origin gives an angle of 90.
        // Playing the same hit twice still gives 90, so the angle is set on each hit, not added
        // to.
        effects.PlayEffect(new UnityEngine.Vector3(100, 0, 0));
        effects.PlayEffect(new UnityEngine.Vector3(100, 0, 0));
        Assert.Equal(90f, ImpactEffectControl_G.effect.transform.eulerAngles.z, 1);
        UnityEngine.Object.Destroy(stage);
    }

    [Fact]
    public void TextLengthAdaptionStretchesTheFrameTwoLevelsUpToTheTextWidthPlus90()
    {
        UnityEngine.GameObject frame = new UnityEngine.GameObject("Frame");
        ((UnityEngine.RectTransform)frame.transform).sizeDelta = new UnityEngine.Vector2(10, 40);
        UnityEngine.GameObject line = new UnityEngine.GameObject("Line");
        line.transform.SetParent(frame.transform, false);
        UnityEngine.GameObject text = new UnityEngine.GameObject("Text");
        text.transform.SetParent(line.transform, false);
        text.AddComponent<UnityEngine.UI.Text>();
        ((UnityEngine.RectTransform)text.transform).sizeDelta = new UnityEngine.Vector2(120, 30);
        // Adding the component alone resizes the frame: the text width 120 plus 90 gives 210, and
        // the height stays at 40.
        text.AddComponent<TextLengthSelfAdaption_G>();
        Assert.Equal(new UnityEngine.Vector2(210, 40), ((UnityEngine.RectTransform)frame.transform).sizeDelta);
    }

    [Fact]
    public void MeshOptimizeCombinesTheChildMeshesInWorldSpaceAndHidesThem()
    {
        UnityEngine.GameObject root = new UnityEngine.GameObject("Combined");
        root.AddComponent<UnityEngine.MeshFilter>();
        UnityEngine.GameObject part = new UnityEngine.GameObject("Part");
        part.transform.SetParent(root.transform, false);
        part.transform.localPosition = new UnityEngine.Vector3(10, 0, 0);
        UnityEngine.Mesh mesh = new UnityEngine.Mesh();
        // The vertex (1, 2, 0) sits in a child placed at x = 10, so in world space it is (11, 2,
        // 0).
        mesh.vertices.Add(new UnityEngine.Vector3(1, 2, 0));
        part.AddComponent<UnityEngine.MeshFilter>().sharedMesh = mesh;
        MeshOptimize_G optimize = root.AddComponent<MeshOptimize_G>();
        // Start is non-public, so reflection calls it directly.
        typeof(MeshOptimize_G).GetMethod("Start", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(optimize, null);
        Assert.Equal(new[] { new UnityEngine.Vector3(11, 2, 0) }, root.GetComponent<UnityEngine.MeshFilter>().mesh.vertices);
        Assert.False(part.activeSelf);
        Assert.True(root.activeSelf);
    }
}
