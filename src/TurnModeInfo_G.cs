/*
 * Pairs a turn-mode name with its mode text and converts between that pair and a turn-mode table
 * row.
 */
using UnityEngine;
using System.Collections.Generic;

public class TurnModeInfo_G {
    public TurnModeInfo_G(string turnModeName, string turnMode) {
        this.turnModeName = turnModeName;
        this.turnMode = turnMode;
    }

    public string turnModeName {
        get;
        private set;
    }

    public string turnMode {
        get;
        private set;
    }

    /// <summary>
    /// TurnMode转换为Sql语句, 用于添加和修改
    /// </summary>
    public static string TurnModeToSqlAttribute(TurnModeInfo_G turnMode)
    {
        // Produces the two quoted values in column order, name then mode, for an insert without a
        // column list.
        return SQLiteTool_G.Instance.StringToSQLString(turnMode.turnModeName) + "," + SQLiteTool_G.Instance.StringToSQLString(turnMode.turnMode);
    }

    /// <summary>
    /// Sql查询TurnMode信息转换为实体
    /// </summary>
    public static TurnModeInfo_G SqlTurnModeInfoToTurnMode(Dictionary<string, object> sqlTurnMode)
    {
        return new TurnModeInfo_G(sqlTurnMode["TurnModeName"].ToString(), sqlTurnMode["TurnMode"].ToString());
    }
}
