// The knife shop, played through the host.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Every test first runs this command to open the knife shop from the main panel.
    /// </summary>
    static readonly string Open = "click MainPanel_P KnifeShop_FW";

    /// <summary>Watches n videos for 60 pumpkins each.</summary>
    static IEnumerable<string> Videos(int n) =>
        Enumerable.Repeat(new[] { "click KnifeShopPanel_P MovieAppleButton_FW", "wait 0.2" }, n).SelectMany(c => c);

    /// <summary>
    /// Runs one scalar SQL query on the player's game database and returns the result as text, so
    /// the saved state can be checked after a play ends.
    /// </summary>
    static string Db(string player, string sql) => PlayerDb.Scalar(player, PlayerDb.Game, sql).ToString();

    [Fact]
    public void PickUnlockWithPumpkinsAndVideosFlipPagesAndEquipForTheNextGame()
    {
        // Each test uses a new player, so the saved counts asserted below start from the same
        // state: at first the 100-pumpkin knife is too expensive.
        string player = HostSession.NewPlayer();
        // The first unlock attempt comes before any video, so it fails and the first show reports
        // too few pumpkins; the single video click that follows gives 60.
        var commands = new List<string> { Open, "pick knife_0_2", "click KnifeShopPanel_P AppleUnLockButton_FW", "show",
            "click KnifeShopPanel_P MovieAppleButton_FW", "show", "wait 1" };
        // The second video brings the total to 120, which covers the price of 100.
        commands.AddRange(Videos(1));
        commands.AddRange(new[] { "click KnifeShopPanel_P AppleUnLockButton_FW", "show",
            "click KnifeShopPanel_P/Header_SW FlipButtonRight_FW", "wait 1", "pick knife_1_2", "show",
            "click KnifeShopPanel_P MovieUnLockButton_FW", "wait 0.2", "show",
            "click KnifeShopPanel_P MovieUnLockButton_FW", "wait 0.2", "show",
            "click KnifeShopPanel_P/Header_SW FlipButtonRight_FW", "wait 1", "pick knife_2_1", "show",
            "pick knife_0_2", "pick knife_0_2", "show", "quit" });
        // s holds one entry per "show", in order, so s[0] to s[7] match the eight shows in the
        // command list.
        string[] s = HostSession.Shows(HostSession.Play(player, commands.ToArray()));

        Assert.Contains("Price: \"100\"", s[0]);                        // locked apple knife: its price
        Assert.Contains("NO ENOUGH PUMPKINS", s[0]);
        Assert.Contains("PresentCount_FW: \"60\"", s[1]);               // +60 video, present panel
        Assert.DoesNotContain("AppleUnLockButton_FW", s[2]);            // 120 >= 100: unlocked
        Assert.Contains("Text_FW: \"WATCH VIDEOS\"", s[3]);
        Assert.Contains("Video_FW [on]", s[3]);
        Assert.DoesNotContain("AppleRandomButton_FW", s[3]);            // bottom follows the page
        Assert.Contains("Progress: \"0/16\"", s[3]);
        // Removing "\r" lets this two-line expectation match whichever line ending the output
        // uses.
        Assert.Contains("MovieUnLockButton_FW (button)\n  Price: \"2\"", s[3].Replace("\r", ""));
        Assert.Contains("Price: \"1\"", s[4]);                          // one video counted down
        Assert.Contains("Progress: \"1/16\"", s[5]);                    // second video unlocks
        Assert.DoesNotContain("MovieUnLockButton_FW", s[5]);
        Assert.Contains("Text_FW: \"BOSS KNIVES\"", s[6]);
        Assert.Contains("Name: \"knife_2_1\"", s[6]);
        Assert.Contains("State: \"DEFEAT BOSS\"", s[6]);
        Assert.Contains("[MainPanel_P]", s[7]);                         // second pick on an unlocked knife equips it
        Assert.DoesNotContain("[KnifeShopPanel_P]", s[7]);

        // Saved: pumpkins 120 - 100, the unlocks, the equipped knife.
        Assert.Equal("20|knife_0_2", Db(player, "select PlayerGloadCount || '|' || LastKnifeName from PlayerTable"));
        // The ordering makes group_concat's result predictable; knife_0_1 is in the list without
        // being bought in this play.
        Assert.Equal("knife_0_1,knife_0_2,knife_1_2", Db(player, "select group_concat(KnifeName) from (select KnifeName from KnifeInfoTable where KnifeUnLock = 1 order by KnifeName)"));

        // Next game: a defeated boss's knife shows as such; the equipped knife is the shop's selection.
        PlayerDb.Scalar(player, PlayerDb.Game, "update KnifeInfoTable set KnifeUnLock = 1 where KnifeName = 'knife_2_1'");
        // A second play by the same player reads what the first one saved, so one pick of
        // knife_0_2 finds it already selected.
        s = HostSession.Shows(HostSession.Play(player, Open, "pick knife_0_2", "show", Open, "click KnifeShopPanel_P/Header_SW BOSS_FW", "wait 1",
            "pick knife_2_1", "show", "pick knife_2_2", "show", "click KnifeShopPanel_P BackButton_FW", "show", "quit"));
        Assert.Contains("[MainPanel_P]", s[0]);                         // one pick: already selected
        Assert.DoesNotContain("[KnifeShopPanel_P]", s[0]);
        Assert.Contains("Progress: \"1/16\"", s[1]);
        Assert.Contains("Defeated: \"BOSS DEFEATED\"", s[1]);
        Assert.Contains("State: \"DEFEAT BOSS\"", s[2]);
        Assert.Contains("[MainPanel_P]", s[3]);                         // back to the last panel
    }

    [Fact]
    public void RandomUnlockHopsThenUnlocksOneAndTakes350EvenIfThePlayerGoesBack()
    {
        // Six videos give 360 pumpkins, so the random unlock at 350 leaves 10.
        string player = HostSession.NewPlayer();
        var commands = new List<string> { Open };
        commands.AddRange(Videos(6));
        // The first show runs while the frame is still hopping; the second runs after the
        // 2.5-second wait.
        commands.AddRange(new[] { "click KnifeShopPanel_P AppleRandomButton_FW", "show", "wait 2.5", "show", "quit" });
        string[] s = HostSession.Shows(HostSession.Play(player, commands.ToArray()));

        Assert.DoesNotContain("AppleRandomButton_FW (button)", s[0]);   // hopping
        Assert.Contains("AppleRandomButton_FW (button)", s[1]);
        Assert.Equal("10", Db(player, "select PlayerGloadCount from PlayerTable"));
        // Two knives on page 0 are unlocked: knife_0_1, which every new player has unlocked, and
        // the one picked at random.
        Assert.Equal("2", Db(player, "select count(*) from KnifeInfoTable where KnifePage = 0 and KnifeUnLock = 1"));

        // Back while the frame hops: the paid knife still unlocks and the button comes back.
        player = HostSession.NewPlayer();
        commands = new List<string> { Open };
        commands.AddRange(Videos(6));
        // Back is clicked half a second into the hop, and the shop is opened again after it, so
        // the show checks the button once the shop is reopened.
        commands.AddRange(new[] { "click KnifeShopPanel_P AppleRandomButton_FW", "wait 0.5", "click KnifeShopPanel_P BackButton_FW", "wait 2", Open, "show", "quit" });
        s = HostSession.Shows(HostSession.Play(player, commands.ToArray()));
        Assert.Contains("AppleRandomButton_FW (button)", s[0]);
        Assert.Equal("10", Db(player, "select PlayerGloadCount from PlayerTable"));
        Assert.Equal("2", Db(player, "select count(*) from KnifeInfoTable where KnifePage = 0 and KnifeUnLock = 1"));
    }

    [Fact]
    public void RandomUnlockTakesTheLastLockedKnifeAtOnceThenStaysDisabled()
    {
        string player = HostSession.NewPlayer();
        var commands = new List<string> { Open };
        // Forty videos give 2400 pumpkins, enough for the ten buys and the random unlock.
        commands.AddRange(Videos(40));
        // Buying knife_0_2 through knife_0_11 leaves knife_0_12 as the only locked knife on page
        // 0, so the random unlock can only land on it.
        for (int i = 2; i <= 11; i++) commands.AddRange(new[] { "pick knife_0_" + i, "click KnifeShopPanel_P AppleUnLockButton_FW" });
        commands.AddRange(new[] { "click KnifeShopPanel_P AppleRandomButton_FW", "show", "wait 2.5", "show", "quit" });
        string[] s = HostSession.Shows(HostSession.Play(player, commands.ToArray()));

        // The ten buys cost 2000 together and the random unlock costs 350.
        Assert.Equal("50", Db(player, "select PlayerGloadCount from PlayerTable"));     // 2400 - 2000 - 350
        Assert.Equal("1", Db(player, "select KnifeUnLock from KnifeInfoTable where KnifeName = 'knife_0_12'"));
        // Once no locked knife is left, the random button no longer appears as a button after the
        // hop.
        Assert.DoesNotContain("AppleRandomButton_FW (button)", s[1]);
        // No show in this play, including those during the buys, reports too few pumpkins.
        Assert.DoesNotContain("NO ENOUGH PUMPKINS", string.Join("", s));
    }
}
