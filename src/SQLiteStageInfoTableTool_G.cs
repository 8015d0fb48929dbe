/*
 * Two table accessors over the same bundled database: one for stage rows and one for turn-mode
 * rows. Each is a subclass of the shared SQL helper with its own eagerly built instance, whose
 * constructor copies out and opens the database file. Inserts turn an entity into a value list and
 * pass it to the base insert. Reads turn each returned row dictionary back into an entity keyed by
 * its name, and updates set one column through the base update.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Stage表的增删改查
/// </summary>
public class SQLiteStageInfoTableTool_G : SQLiteTool_G
{
    /// <summary>
    /// 构造函数
    /// </summary>
    protected SQLiteStageInfoTableTool_G(string dataBaseName)
    {
        // Opens a connection owned by this instance, so the stage tool and the turn-mode tool each
        // hold their own connection to the same file.
        LoadDataBase(dataBaseName);
    }

    /// <summary>
    /// 添加一行数据
    /// </summary>
    public int SQLAddStageInfoTableInfo(StageInfo_G stage)
    {
        return SQLAddInfo("StageInfoTable", StageInfo_G.StageInfoToSQLAttribute(stage));
    }

    /// <summary>
    /// 查询所有数据
    /// </summary>
    public Dictionary<string, StageInfo_G> SQLGetAllStageInfoTableInfo(string sqlCondition)
    {
        Dictionary<string, StageInfo_G> stages = new Dictionary<string, StageInfo_G>();
        // An empty condition selects every row. Keys come from stageName, so two rows with the
        // same name make Add throw, and a failed query yields an empty dictionary.
        List<Dictionary<string, object>> sqlList = SQLQueryAllInfo("StageInfoTable", "*", sqlCondition);

        for (int i = 0; i < sqlList.Count; i++)
        {
            Dictionary<string, object> stageSQLInfo = sqlList[i];
            StageInfo_G stage = StageInfo_G.SQLStageInfoToStageInfo(stageSQLInfo);
            stages.Add(stage.stageName, stage);
        }

        return stages;
    }

    /// <summary>
    /// 更改数据
    /// </summary>
    public int SQLUpdateStageInfoTableInfo(string attribute, object info, string sqlCondition)
    {
        // Strings are quoted and escaped, and anything else is written through ToString, so a null
        // info throws. Example: attribute UnLock with info 1 and condition StageName = 'x' gives
        // update StageInfoTable set UnLock = 1 where StageName = 'x';
        if (info is string)
            info = StringToSQLString(info as string);
        string assignment = attribute + " = " + info.ToString();
        return SQLUpdateInfo("StageInfoTable", assignment, sqlCondition);
    }
    public static readonly SQLiteStageInfoTableTool_G Instance = new SQLiteStageInfoTableTool_G("KnifeHitDataBase");
}

/// <summary>
/// TurnMode表的增删改查
/// </summary>
public class SQLiteTurnModeTableTool_G : SQLiteTool_G
{
    /// <summary>
    /// 构造函数
    /// </summary>
    protected SQLiteTurnModeTableTool_G(string dataBaseName)
    {
        LoadDataBase(dataBaseName);
    }

    /// <summary>
    /// 添加一行数据
    /// </summary>
    public int SQLAddTurnModeTableInfo(TurnModeInfo_G turnMode)
    {
        return SQLAddInfo("TurnModeTable", TurnModeInfo_G.TurnModeToSqlAttribute(turnMode));
    }

    /// <summary>
    /// 查询所有数据
    /// </summary>
    public Dictionary<string, TurnModeInfo_G> SQLGetAllTurnModeInfoTableInfo(string sqlCondition)
    {
        Dictionary<string, TurnModeInfo_G> turnModes = new Dictionary<string, TurnModeInfo_G>();
        List<Dictionary<string, object>> sqlList = SQLQueryAllInfo("TurnModeTable", "*", sqlCondition);

        for (int i = 0; i < sqlList.Count; i++)
        {
            Dictionary<string, object> turnModeSQLInfo = sqlList[i];
            TurnModeInfo_G turnMode = TurnModeInfo_G.SqlTurnModeInfoToTurnMode(turnModeSQLInfo);
            turnModes.Add(turnMode.turnModeName, turnMode);
        }

        return turnModes;
    }

    /// <summary>
    /// 更改数据
    /// </summary>
    public int SQLUpdateTurnModeInfoTableInfo(string attribute, object info, string sqlCondition)
    {
        if (info is string)
            info = StringToSQLString(info as string);
        string assignment = attribute + " = " + info.ToString();
        return SQLUpdateInfo("TurnModeTable", assignment, sqlCondition);
    }
    public static readonly SQLiteTurnModeTableTool_G Instance = new SQLiteTurnModeTableTool_G("KnifeHitDataBase");
}
