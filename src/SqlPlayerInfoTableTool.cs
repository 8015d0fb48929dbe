/*
 * The player table (one row) in the bundled KnifeHitDataBase. Columns are named as the members of
 * PlayerTable.TableAttribute. SelectInfo returns one value as SQLite boxes it (null when nothing
 * matches); UpdateInfo sets one column, the value bound as a parameter. An empty condition reads
 * the first row and updates every row.
 */

/// <summary>
/// 玩家表
/// </summary>
public class PlayerTable
{
    /// <summary>
    /// 玩家表的列名
    /// </summary>
    public enum TableAttribute
    {
        PlayerID,
        PlayerLevel,
        PlayerKnifeCount,
        PlayerGloadCount,
        PlayerMaxScore,
        PlayerMaxStage,
        PlayerMaxScoreClassic,
        PlayerMaxStageClassic,
        PlayerAudioState,
        PlayerShakeState,
        CurrentlevelXp,
        CurrentlevelAllXp,
        Shield,
        GameContinue,
        ScoreIncrease,
        GoldGua,
        ADReward,
        BOSSEXIncrease,
        CurrentLevelpProgress,
        LastKnifeName,
        m_AdType,
        m_VipType
    }
}

/// <summary>
/// Player表的查改
/// </summary>
public class SqlPlayerInfoTableTool : SQLiteTool_G
{
    /// <summary>
    /// 构造函数
    /// </summary>
    protected SqlPlayerInfoTableTool(string dataBaseName)
    {
        LoadDataBase(dataBaseName);
    }

    /// <summary>
    /// 查询一个值
    /// </summary>
    public object SelectInfo(PlayerTable.TableAttribute attribute, string sqlCondition)
    {
        return SQLScalarInfo("PlayerTable", attribute.ToString(), sqlCondition);
    }

    /// <summary>
    /// 更改一个值
    /// </summary>
    public int UpdateInfo(PlayerTable.TableAttribute attribute, object info, string sqlCondition)
    {
        string sql = "update PlayerTable set " + attribute + " = @p0";
        return ExecuteNonQuery(sqlCondition != string.Empty ? sql + " where " + sqlCondition + ";" : sql + ";", info);
    }
    public static readonly SqlPlayerInfoTableTool Instance = new SqlPlayerInfoTableTool("KnifeHitDataBase");
}
