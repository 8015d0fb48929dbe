/*
 * Stores extra game-mode layouts in OtherModeTable, in the same KnifeHitDataBase database the
 * knife table tool opens. OtherModeInfo_G carries one row: a name, a knife count and an apple
 * count, with each set of positions kept as a single string. It converts to a value list for
 * inserts and back from the column dictionary a query returns. SQLiteOtherModeTableTool_G adds
 * rows, loads matching rows into a dictionary keyed by name, and updates single columns.
 */
using System.Collections.Generic;
using UnityEngine;

public class OtherModeInfo_G
{
    public string name { get; private set; }
    public int knifeCount { get; private set; }
    /// <summary>
    /// Positions are kept as one string and are not parsed here.
    /// </summary>
    public string knifePos { get; private set; }
    public int appleCount { get; private set; }
    public string applePos { get; private set; }

    public OtherModeInfo_G(string name, int knifeCount, string knifePos, int appleCount, string applePos)
    {
        this.name = name;
        this.knifeCount = knifeCount;
        this.knifePos = knifePos;
        this.appleCount = appleCount;
        this.applePos = applePos;
    }

    public static string OtherModeInfoToSqlAttribute(OtherModeInfo_G otherMode)
    {
        // Values are joined with bare commas in column order: name, knife count, knife positions,
        // apple count, apple positions. Strings are quoted by StringToSQLString.
        return string.Concat(SQLiteTool_G.Instance.StringToSQLString(otherMode.name), ",", otherMode.knifeCount, ",", SQLiteTool_G.Instance.StringToSQLString(otherMode.knifePos), ",", otherMode.appleCount, ",", SQLiteTool_G.Instance.StringToSQLString(otherMode.applePos));
    }
    public static OtherModeInfo_G SqlOtherModeInfoToOtherMode(Dictionary<string, object> sqlOtherMode)
    {
        return new OtherModeInfo_G(
            sqlOtherMode["OtherModeName"].ToString(),
            (int)(long)sqlOtherMode["OtherModeKnifeCount"],
            sqlOtherMode["OtherModeKnifePos"].ToString(),
            (int)(long)sqlOtherMode["OtherModeAppleCount"],
            sqlOtherMode["OtherModeApplePos"].ToString());
    }
}

public class SQLiteOtherModeTableTool_G : SQLiteTool_G
{
    /// <summary>
    /// 读取数据库
    /// </summary>
    protected SQLiteOtherModeTableTool_G(string dataBaseName)
    {
        LoadDataBase(dataBaseName);
    }

    /// <summary>
    /// 添加内容
    /// </summary>
    /// <param name="otherMode">添加的数据</param>
    /// <returns></returns>
    public int SQLAddOtherModeTableInfo(OtherModeInfo_G otherMode)
    {
        return SQLAddInfo("OtherModeTable", OtherModeInfo_G.OtherModeInfoToSqlAttribute(otherMode));
    }
    /// <summary>
    /// 返回所有该条件中的额外模式信息
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, OtherModeInfo_G> SQLGetAllOtherModeInfoTableInfo(string sqlCondition)
    {
        Dictionary<string, OtherModeInfo_G> otherModeInfoDic = new Dictionary<string, OtherModeInfo_G>();

        List<Dictionary<string, object>> sqlOtherModeInfoList = SQLQueryAllInfo("OtherModeTable", "*", sqlCondition);
        for (int i = 0; i < sqlOtherModeInfoList.Count; i++)
        {
            Dictionary<string, object> sqlOtherModeInfo = sqlOtherModeInfoList[i];
            OtherModeInfo_G otherMode = OtherModeInfo_G.SqlOtherModeInfoToOtherMode(sqlOtherModeInfo);
            // Two rows with the same name make Dictionary.Add throw; no matching rows yields an
            // empty dictionary.
            otherModeInfoDic.Add(otherMode.name, otherMode);
        }
        return otherModeInfoDic;
    }
    public int SQLUpdateOtherModeInfoTableInfo(string attribute, object info, string sqlCondition)
    {
        if (info is string)
        {
            // Only string values are quoted; numbers go in through ToString.
            info = StringToSQLString((string)info);
        }
        string assignment = attribute + " = " + info.ToString();
        return SQLUpdateInfo("OtherModeTable", assignment, sqlCondition);
    }

    //static readonly 静态只读属性
    public static readonly SQLiteOtherModeTableTool_G Instance = new SQLiteOtherModeTableTool_G("KnifeHitDataBase");
}
