// Launch to the main panel.
using Xunit;

public class LaunchTests
{
    [Fact]
    public void LaunchShowsTheMainPanelWithBestScoreStageAndShopProgress()
    {
        // The shop's right flip button turns to the next page, so the last show checks that page's
        // movie progress slider and its 0/16 count. A new player has a best score and stage of 0.
        string output = HostSession.Play(HostSession.NewPlayer(), "show", "click MainPanel_P KnifeShop_FW", "click KnifeShopPanel_P/Header_SW FlipButtonRight_FW", "show", "quit");
        Assert.Contains("[MainPanel_P]", output);
        Assert.Contains("Score_FW: \"0\"", output);
        Assert.Contains("Stage_FW: \"0\"", output);
        Assert.Contains("MovieProgressSlider_FW = 0", HostSession.LastShow(output));
        Assert.Contains("Progress: \"0/16\"", HostSession.LastShow(output));
        Assert.DoesNotContain("[Exception]", output);
    }

    [Fact]
    public void ACommaDecimalLocaleReadsTheStageAndTurnDataAsTheyAreWritten()
    {
        // fi_FI uses a comma as its decimal separator. Stage data such as stage 1's
        // "0_90_1.5_500_3_0/" has decimal points, so stage 1 loading without an exception shows
        // those numbers are read the same way under any locale.
        string output = HostSession.Play(HostSession.NewPlayer(), info => info.EnvironmentVariables["LC_ALL"] = "fi_FI.UTF-8",
            "click MainPanel_P ClassicModeButton_FW", "wait 1", "show", "quit");
        Assert.Contains("CurrentStage_FW: \"stage 1\"", output);
        Assert.DoesNotContain("[Exception]", output);
    }
}
