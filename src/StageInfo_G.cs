/*
 * Holds one stage's settings as read from the stage table, with converters between the table's row
 * layout and the object. Every property except nextStageName and boxDrop is fixed after
 * construction. UnLock is the only one that writes back: whenever its value changes, it issues an
 * update of its own row through the stage table tool.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class StageInfo_G {
    public StageInfo_G(string stageName, int victoryKnifeCount, string turnplateTurnMode, string turnplateImageName, string turnplateOtherMode, string nextStageName, bool isBoss, int EXP, int prize, bool unLock, string bossKnifeName, int quality, float boxDrop, Vector2 boxWeight, string stageShakeImageName, string hitAudioClipName, Color bossColor) {
        this.stageName = stageName;
        this.victoryKnifeCount = victoryKnifeCount;
        this.turnplateTurnMode = turnplateTurnMode;
        this.turnplateImageName = turnplateImageName;
        this.turnplateOtherMode = turnplateOtherMode;
        this.nextStageName = nextStageName;
        this.isBoss = isBoss;
        this.EXP = EXP;
        this.prize = prize;
        this.unLock = unLock;
        this.bossKnifeName = bossKnifeName;
        this.quality = quality;
        this.boxDrop = boxDrop;
        this.boxWeight = boxWeight;
        this.stageShakeImageName = stageShakeImageName;
        this.hitAudioClipName = hitAudioClipName;
        this.bossColor = bossColor;
        // The constructor sets the unLock field directly, so building an object from a row never
        // triggers a write; clearing the flag last lets later UnLock changes reach the database.
        isDefault = false;
    }

    bool isDefault = true;

    public string stageName {
        get;
        private set;
    }

    public int victoryKnifeCount {
        get;
        private set;
    }

    public string turnplateTurnMode {
        get;
        private set;
    }

    public string turnplateImageName {
        get;
        private set;
    }

    public string turnplateOtherMode {
        get;
        private set;
    }

    public string nextStageName {
        get;
        set;
    }

    public bool isBoss {
        get;
        private set;
    }

    public int EXP {
        get;
        private set;
    }

    public int prize {
        get;
        private set;
    }

    bool unLock;
    public bool UnLock {
        get {
            return unLock;
        }
        set {
            bool oldUnLock = unLock;
            unLock = value;

            // Writes only on a real change, so setting the same value does nothing. The row is
            // matched by StageName, so stages sharing a name would all be updated.
            if (oldUnLock != unLock && !isDefault)
                SQLiteStageInfoTableTool_G.Instance.SQLUpdateStageInfoTableInfo("UnLock", KnifeInfo_G.BoolToInt(unLock), string.Format("{0} = {1}",
                    "StageName", SQLiteTool_G.Instance.StringToSQLString(stageName)));
        }
    }

    public string bossKnifeName {
        get;
        private set;
    }

    public int quality {
        get;
        private set;
    }

    public float boxDrop;

    public Vector2 boxWeight {
        get;
        private set;
    }

    public string stageShakeImageName {
        get;
        private set;
    }

    public string hitAudioClipName {
        get;
        private set;
    }

    public Color bossColor {
        get;
        private set;
    }

    /// <summary>
    /// 关卡属性转换为Sql语句, 用于添加和修改
    /// </summary>
    public static string StageInfoToSQLAttribute(StageInfo_G stage)
    {
        // Colour is stored as one text value with its components joined by underscores, e.g.
        // Color(1, 0.5, 0, 1) becomes 1_0.5_0_1; the reader splits it back on the same character.
        string bossColor = stage.bossColor.r + "_" + stage.bossColor.g + "_" + stage.bossColor.b + "_" + stage.bossColor.a;
        // Values are emitted without column names, so their order must match the table's column
        // order exactly, as read back below: StageName through HitAudioClipName, then BossColor,
        // with boxWeight x and y filling WhiteBoxWeight and BlueBoxWeight.
        return SQLiteTool_G.Instance.StringToSQLString(stage.stageName) + ", " + stage.victoryKnifeCount + ", " + SQLiteTool_G.Instance.StringToSQLString(stage.turnplateTurnMode) + ", " +
  SQLiteTool_G.Instance.StringToSQLString(stage.turnplateImageName) + ", " + SQLiteTool_G.Instance.StringToSQLString(stage.turnplateOtherMode) + ", " + SQLiteTool_G.Instance.StringToSQLString(stage.nextStageName) + ", " +
  KnifeInfo_G.BoolToInt(stage.isBoss) + ", " + stage.EXP + ", " + stage.prize + ", " + KnifeInfo_G.BoolToInt(stage.unLock) + "," + SQLiteTool_G.Instance.StringToSQLString(stage.bossKnifeName) + ", " + stage.quality + ", " +
   stage.boxDrop + "," + stage.boxWeight.x +", " + stage.boxWeight.y +", " + SQLiteTool_G.Instance.StringToSQLString(stage.stageShakeImageName) + ", " + SQLiteTool_G.Instance.StringToSQLString(stage.hitAudioClipName) + 
   ", " + SQLiteTool_G.Instance.StringToSQLString(bossColor);
    }

    /// <summary>
    /// Sql查询关卡信息转换为实体
    /// </summary>
    public static StageInfo_G SQLStageInfoToStageInfo(Dictionary<string, object> sqlStageInfo)
    {
        // A BossColor value with fewer than four underscore-separated parts throws here.
        string[] color = sqlStageInfo["BossColor"].ToString().Split('_');
        Color bossColor = new Vector4(float.Parse(color[0], CultureInfo.InvariantCulture), float.Parse(color[1], CultureInfo.InvariantCulture), float.Parse(color[2], CultureInfo.InvariantCulture), float.Parse(color[3], CultureInfo.InvariantCulture));
        // Integer columns arrive boxed as long, so they are unboxed to long before narrowing to
        // int; unboxing a boxed long straight to int throws. The float casts likewise need the
        // reader to box exactly a float.
        return new StageInfo_G(sqlStageInfo["StageName"].ToString(), (int)(long)sqlStageInfo["VictoryKnifeCount"], sqlStageInfo["TurnplateTurnMode"].ToString(), sqlStageInfo["TurnplateImageName"].ToString(), sqlStageInfo["TurnplateOtherMode"].ToString(),
                sqlStageInfo["NextStageName"].ToString(), KnifeInfo_G.IntToBool((int)(long)sqlStageInfo["IsBoss"]), (int)(long)sqlStageInfo["EXP"], (int)(long)sqlStageInfo["Prize"], KnifeInfo_G.IntToBool((int)(long)sqlStageInfo["UnLock"]), sqlStageInfo["BossKnifeName"].ToString(), (int)(long)sqlStageInfo["Quality"],
                (float)sqlStageInfo["BoxDrop"], new Vector2((float)sqlStageInfo["WhiteBoxWeight"], (float)sqlStageInfo["BlueBoxWeight"]), sqlStageInfo["TurnplateShakeImageName"].ToString(), sqlStageInfo["HitAudioClipName"].ToString(), bossColor);
    }
}
