// Rules that play rests on, run without the host.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class AdModeTests
{
    [Fact]
    public void SequenceReadsTheModeDigitsInOrderAndDropsFacebookLayers()
    {
        // In this sequence the Admob layers read as 4, 5, 6 and the FB layers as 1, 2, 3, in the
        // order the constant lists them.
        Assert.Equal(new[] { 4, 1, 5, 2, 6, 3 }, WKAdMode.getAdModeSequence(WKAdMode.Seq_Admob_FB_Admob_FB_Admob_FB));
        Assert.Equal(WKAdMode.Seq_Admob_Admob_Admob, WKAdMode.removeFBAdsFromMode(WKAdMode.Seq_Admob_FB_Admob_FB_Admob_FB));
        // Dropping the FB digits keeps the rest in order. The U3 layer, read as 7, stays between
        // the second and third Admob layers.
        Assert.Equal(new[] { 4, 5, 7, 6 }, WKAdMode.getAdModeSequence(WKAdMode.removeFBAdsFromMode(WKAdMode.Seq_FB_Admob_FB_Admob_U3_FB_Admob)));
    }
}

public class LayerControlTests
{
    [Fact]
    public void StageSortOrdersByIdAndChainsEachLayerToTheNext()
    {
        // Layers of different kinds are sorted together by stageId, negative ids included. Each
        // layer's nextStage then points to the one after it, and the last layer's nextStage stays
        // null.
        List<Layer> layers = LayerControl.StageSort(new List<Layer> { new FbStage(0, "fb"), new AdmobStage(3, "admob"), new Layer(1), new Layer(-1) });
        Assert.Equal(new[] { -1, 0, 1, 3 }, layers.Select(l => l.stageId));
        Assert.Same(layers[1], layers[0].nextStage);
        Assert.Same(layers[3], layers[2].nextStage);
        Assert.Null(layers[3].nextStage);
    }
}

public class HitGradeTests
{
    /// <summary>
    /// Each grade up adds 0.2 to the score multiplier. 5 and 6 hits lie either side of the first
    /// step, from D to C.
    /// </summary>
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
        // The grade is a static field set only when DeployClassicGradeByHitCounts runs.
        // GetCurrentPercent then reads the multiplier of that grade.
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
        // Wraps the text in single quotes and doubles any quote inside it. Null becomes the empty
        // literal ''.
        Assert.Equal("'it''s'", SQLiteTool_G.Instance.StringToSQLString("it's"));
        Assert.Equal("''", SQLiteTool_G.Instance.StringToSQLString(null));
    }
}

[Collection("Database")]
public class MessageCenterTests
{
    [Fact]
    public void StoreMessagesReachTheAdRemovalButtons()
    {
        GameManager.player = new Player(1, 1, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, "knife_0_1", Player.ADType.TypeDefault, (Player.VipType)0);
        UnityEngine.GameObject go = new UnityEngine.GameObject("ADBtn");
        // The fields are assigned while the object is inactive. Activating it afterwards shows
        // "loading" until the store sends a price.
        go.SetActive(false);
        ADBtnScript buttons = go.AddComponent<ADBtnScript>();
        buttons.ADS_price = new UnityEngine.GameObject("price").AddComponent<UnityEngine.UI.Text>();
        buttons.ADS_ContinueAD_price = new UnityEngine.GameObject("continuePrice").AddComponent<UnityEngine.UI.Text>();
        buttons.ADS_btn = new UnityEngine.GameObject("btn").AddComponent<UnityEngine.UI.Button>();
        buttons.ADS_ContinueAD_btn = new UnityEngine.GameObject("continueBtn").AddComponent<UnityEngine.UI.Button>();
        buttons.ADS_Purchased = new UnityEngine.GameObject("purchased").transform;
        buttons.ADS_ContinueAD_Purchased = new UnityEngine.GameObject("continuePurchased").transform;
        go.SetActive(true);
        Assert.Equal("loading", buttons.ADS_price.text);

        // Each store message carries its product's price as the payload, and the matching button's
        // price text shows it.
        Singleton<MessageCenter>.Instance.DispatchMessage((ushort)MessageType.MSG_CONNECT_IAT_SUCCESS, "$0.99");
        Singleton<MessageCenter>.Instance.DispatchMessage((ushort)MessageType.MSG_CONNECT_IAT_SUCCESS_CONTINUEAD, "$2.99");
        Assert.Equal("$0.99", buttons.ADS_price.text);
        Assert.Equal("$2.99", buttons.ADS_ContinueAD_price.text);

        // The player's ad type is set to allAd before the purchase message, because that is the
        // type the buttons show as purchased.
        GameManager.player = new Player(1, 1, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, "knife_0_1", Player.ADType.allAd, (Player.VipType)0);
        Singleton<MessageCenter>.Instance.DispatchMessage((ushort)MessageType.MSG_PURCHASESUCCESS, (float)Player.ADType.allAd);
        Assert.Equal("Purchased", buttons.ADS_ContinueAD_price.text);
        Assert.False(buttons.ADS_btn.interactable);
        Assert.True(buttons.ADS_Purchased.gameObject.activeSelf);
    }
}
