/*
 * The player's saved state, built by GameManager from the one row of PlayerTable (22 columns in
 * table order). Each property that the game changes writes its column back through
 * SqlPlayerInfoTableTool when set. Columns the game reads but never uses are taken and dropped.
 */
using System.Xml;

/// <summary>
/// 玩家信息
/// </summary>
public class Player
{
    /// <summary>
    /// 去广告的购买状态，按购买程度从低到高
    /// </summary>
    public enum ADType
    {
        TypeDefault,        //未购买
        BannerAndITTalAD,   //已去除横幅和插屏广告
        allAd               //已去除全部广告（含继续游戏的视频）
    }

    /// <summary>
    /// VIP类型（游戏中尚未用到具体成员）
    /// </summary>
    public enum VipType
    {
    }

    private int gloadCount;
    private int maxScore;
    private int maxStage;
    private int maxScore_Classic;
    private int maxStage_Classic;
    private int audioState;
    private int shakeState;
    private string lastKnifeName;
    private ADType adType;

    /// <summary>
    /// 每级所需经验（XMLToolScript.AnalysisPlayerXml）
    /// </summary>
    public XmlNodeList EXPerLevel;

    public Player(int playerID, int playerLevel, int knifeCount, int gloadCount, int maxScore, int maxStage,
        int maxScore_Classic, int maxStage_Classic, int audioState, int shakeState, int currentLevelXp,
        int currentLevelAllXp, float shield, float gameContinue, float scoreIncrease, float goldGua,
        float adReward, float bossEXIncrease, float currentLevelProgress, string lastKnifeName,
        ADType adType, VipType vipType)
    {
        this.gloadCount = gloadCount;
        this.maxScore = maxScore;
        this.maxStage = maxStage;
        this.maxScore_Classic = maxScore_Classic;
        this.maxStage_Classic = maxStage_Classic;
        this.audioState = audioState;
        this.shakeState = shakeState;
        Shield = shield;
        GameContinue = gameContinue;
        GoldGua = goldGua;
        this.lastKnifeName = lastKnifeName;
        this.adType = adType;
    }

    /// <summary>
    /// 南瓜（金币）数
    /// </summary>
    public int GloadCount
    {
        get { return gloadCount; }
        set { gloadCount = value; Save(PlayerTable.TableAttribute.PlayerGloadCount, value); }
    }
    public int MaxScore
    {
        get { return maxScore; }
        set { maxScore = value; Save(PlayerTable.TableAttribute.PlayerMaxScore, value); }
    }
    public int MaxStage
    {
        get { return maxStage; }
        set { maxStage = value; Save(PlayerTable.TableAttribute.PlayerMaxStage, value); }
    }
    public int MaxScore_Classic
    {
        get { return maxScore_Classic; }
        set { maxScore_Classic = value; Save(PlayerTable.TableAttribute.PlayerMaxScoreClassic, value); }
    }
    public int MaxStage_Classic
    {
        get { return maxStage_Classic; }
        set { maxStage_Classic = value; Save(PlayerTable.TableAttribute.PlayerMaxStageClassic, value); }
    }
    /// <summary>
    /// 声音：1开 0关
    /// </summary>
    public int AudioState
    {
        get { return audioState; }
        set { audioState = value; Save(PlayerTable.TableAttribute.PlayerAudioState, value); }
    }
    /// <summary>
    /// 震动：1开 0关
    /// </summary>
    public int ShakeState
    {
        get { return shakeState; }
        set { shakeState = value; Save(PlayerTable.TableAttribute.PlayerShakeState, value); }
    }
    /// <summary>
    /// 护盾概率（0到1）
    /// </summary>
    public float Shield { get; private set; }
    /// <summary>
    /// 免费继续概率（0到1）
    /// </summary>
    public float GameContinue { get; private set; }
    /// <summary>
    /// 金苹果概率（0到1）
    /// </summary>
    public float GoldGua { get; private set; }
    /// <summary>
    /// 最后使用的刀
    /// </summary>
    public string LastKnifeName
    {
        get { return lastKnifeName; }
        set { lastKnifeName = value; Save(PlayerTable.TableAttribute.LastKnifeName, value); }
    }
    /// <summary>
    /// 去广告的购买状态
    /// </summary>
    public ADType m_AdType
    {
        get { return adType; }
        set { adType = value; Save(PlayerTable.TableAttribute.m_AdType, (int)value); }
    }

    private static void Save(PlayerTable.TableAttribute attribute, object value)
    {
        SqlPlayerInfoTableTool.Instance.UpdateInfo(attribute, value, string.Empty);
    }
}

/// <summary>
/// 广告类型界限：m_AdType小于SDK_ADMOB时横幅和插屏广告尚未被买断
/// </summary>
public static class AdType
{
    public const Player.ADType SDK_ADMOB = Player.ADType.BannerAndITTalAD;
}
