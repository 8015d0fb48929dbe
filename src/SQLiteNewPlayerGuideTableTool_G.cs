/*
 * Reads and writes the single table NewPlayerTable in the NewPlayerDataBase database through the
 * shared Instance.
 */
using UnityEngine;
using static GameObjectResourcesConst_G;

public class SQLiteNewPlayerGuideTableTool_G : SQLiteTool_G
{
    /// <summary>
    /// 读取数据库
    /// </summary>
    protected SQLiteNewPlayerGuideTableTool_G(string dataBaseName)
    {
        LoadDataBase(dataBaseName);
    }

    public int SQLUpdateNewPlayerTableInfo(string attribute, object info, string sqlCondition)
    {
        if (info is string)
        {
            // Strings are quoted and other values are written through ToString, so ("Done", 1,
            // cond) becomes Done = 1.
            info = StringToSQLString((string)info);
        }
        string assignment = attribute + " = " + info.ToString();
        return SQLUpdateInfo("NewPlayerTable", assignment, sqlCondition);
    }
    public int SQLGetOneInfo(string tableAttribute, string sqlCondition = "")
    {
        // The scalar comes back boxed as long and is narrowed to int; a null or non-integer result
        // makes the cast throw.
        return (int)(long)SQLScalarInfo("NewPlayerTable", tableAttribute, sqlCondition);
    }

    //static readonly 静态只读属性
    public static readonly SQLiteNewPlayerGuideTableTool_G Instance = new SQLiteNewPlayerGuideTableTool_G("NewPlayerDataBase");
}
