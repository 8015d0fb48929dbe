/*
 * The skill table in the bundled KnifeHitDataBase. Columns are named as the members of
 * SkillTable.TableAttribute. SelectInfo returns one value as SQLite boxes it (null when nothing
 * matches); UpdateInfo sets one column, the value bound as a parameter.
 */

/// <summary>
/// 技能表
/// </summary>
public class SkillTable
{
    /// <summary>
    /// 技能表的列名
    /// </summary>
    public enum TableAttribute
    {
        SkillID,
        SkillName,
        SkillLevel
    }
}

/// <summary>
/// Skill表的查改
/// </summary>
public class SqlSkillInforTableTool : SQLiteTool_G
{
    /// <summary>
    /// 构造函数
    /// </summary>
    protected SqlSkillInforTableTool(string dataBaseName)
    {
        LoadDataBase(dataBaseName);
    }

    /// <summary>
    /// 查询一个值
    /// </summary>
    public object SelectInfo(SkillTable.TableAttribute attribute, string sqlCondition)
    {
        return SQLScalarInfo("SkillTable", attribute.ToString(), sqlCondition);
    }

    /// <summary>
    /// 更改一个值
    /// </summary>
    public int UpdateInfo(SkillTable.TableAttribute attribute, object info, string sqlCondition)
    {
        string sql = "update SkillTable set " + attribute + " = @p0";
        return ExecuteNonQuery(sqlCondition != string.Empty ? sql + " where " + sqlCondition + ";" : sql + ";", info);
    }
    public static readonly SqlSkillInforTableTool Instance = new SqlSkillInforTableTool("KnifeHitDataBase");
}
