// Rules that the later jobs rest on, run without the host.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class AdModeTests
{
    [Fact]
    public void SequenceReadsTheModeDigitsInOrderAndDropsFacebookLayers()
    {
        Assert.Equal(new[] { 4, 1, 5, 2, 6, 3 }, WKAdMode.getAdModeSequence(WKAdMode.Seq_Admob_FB_Admob_FB_Admob_FB));
        Assert.Equal(WKAdMode.Seq_Admob_Admob_Admob, WKAdMode.removeFBAdsFromMode(WKAdMode.Seq_Admob_FB_Admob_FB_Admob_FB));
        Assert.Equal(new[] { 4, 5, 7, 6 }, WKAdMode.getAdModeSequence(WKAdMode.removeFBAdsFromMode(WKAdMode.Seq_FB_Admob_FB_Admob_U3_FB_Admob)));
    }
}

public class LayerControlTests
{
    [Fact]
    public void StageSortOrdersByIdAndChainsEachLayerToTheNext()
    {
        List<Layer> layers = LayerControl.StageSort(new List<Layer> { new FbStage(0, "fb"), new AdmobStage(3, "admob"), new Layer(1), new Layer(-1) });
        Assert.Equal(new[] { -1, 0, 1, 3 }, layers.Select(l => l.stageId));
        Assert.Same(layers[1], layers[0].nextStage);
        Assert.Same(layers[3], layers[2].nextStage);
        Assert.Null(layers[3].nextStage);
    }
}

public class HitGradeTests
{
    [Theory]
    [InlineData(5, HitGrade.D, 1f)]
    [InlineData(6, HitGrade.C, 1.2f)]
    [InlineData(13, HitGrade.B, 1.4f)]
    [InlineData(17, HitGrade.A, 1.6f)]
    [InlineData(21, HitGrade.S, 1.8f)]
    [InlineData(25, HitGrade.SS, 2f)]
    [InlineData(26, HitGrade.SSS, 2.2f)]
    public void GradeAndMultiplierFollowTheHitStreak(int hits, HitGrade grade, float multiplier)
    {
        DoubleHitControl_G.doubleHitCounts = hits;
        DoubleHitControl_G.DeployClassicGradeByHitCounts();
        Assert.Equal(grade, DoubleHitControl_G.hitGrade);
        Assert.Equal(multiplier, DoubleHitControl_G.GetCurrentPercent());
    }
}

public class SqlTextTests
{
    [Fact]
    public void StringsAreQuotedWithEmbeddedQuotesDoubled()
    {
        Assert.Equal("'it''s'", SQLiteTool_G.Instance.StringToSQLString("it's"));
        Assert.Equal("''", SQLiteTool_G.Instance.StringToSQLString(null));
    }
}
