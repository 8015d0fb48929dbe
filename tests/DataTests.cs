// The launch's XML sync and count, data that persists between launches, the import
// tools, the XML tool, skill levels and SQLiteTool_G's table calls.
using System;
using System.IO;
using System.Xml;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

/// <summary>A host player's databases (wowo1 / 1.0.10.sqlite in the folder's "files").</summary>
static class PlayerDb
{
    /// <summary>
    /// Both paths are relative to a player folder, and Scalar joins them to it, so the tests can
    /// read a host player's databases from outside the host process.
    /// </summary>
    public const string Game = "files/wowo1", NewPlayer = "files/1.0.10.sqlite";

    public static object Scalar(string player, string db, string sql, params object[] args)
    {
        using (var c = new SqliteConnection("URI=file:" + Path.Combine(player, db)))
        using (var cmd = c.CreateCommand())
        {
            c.Open();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, args[i]));
            return cmd.ExecuteScalar();
        }
    }
}

/// <summary>The in-process table tools copy the database into Application.persistentDataPath once
/// per process: every in-process database test calls Use() (from its constructor) before any tool.</summary>
static class InProcessDatabase
{
    /// <summary>
    /// Guards ready, so that two test classes calling Use at once set persistentDataPath a single
    /// time.
    /// </summary>
    static readonly object gate = new object();
    static bool ready;

    public static void Use()
    {
        lock (gate)
        {
            // After the first call every in-process test shares one folder and one database copy,
            // so rows one test writes (such as the skill level at 538) stay for the tests that
            // follow.
            if (ready) return;
            // NewPlayer gives an empty temp folder, so the table tools find no database there and
            // make their own copy in it.
            Application.persistentDataPath = HostSession.NewPlayer();
            ready = true;
        }
    }
}

/// <summary>
/// xUnit runs the classes of one collection one after another, not in parallel. This keeps the
/// shared static persistentDataPath and the shared database copy from being changed by two tests at
/// once.
/// </summary>
[CollectionDefinition("Database")]
public class DatabaseCollection { }

public class LaunchDataTests
{
    [Fact]
    public void FirstLaunchSyncsTheXmlAndCountsLaunchesLaterLaunchesSkipTheSync()
    {
        string player = HostSession.NewPlayer();
        string first = HostSession.Play(player, "quit");
        // Debug writes "[Exception] ..." to stderr, and Play appends stderr to the output, so this
        // checks that the launch logged no exception.
        Assert.DoesNotContain("[Exception]", first);
        Assert.Equal(5L, PlayerDb.Scalar(player, PlayerDb.Game, "select VictoryKnifeCount from StageInfoTable where StageName = 'stage 1'"));
        Assert.Equal("0_100_1.8_500_3_0/", PlayerDb.Scalar(player, PlayerDb.Game, "select TurnMode from TurnModeTable where TurnModeName = 'turn 1'"));
        Assert.Equal("90_200", PlayerDb.Scalar(player, PlayerDb.Game, "select OtherModeKnifePos from OtherModeTable where OtherModeName = 'other 2'"));
        Assert.Equal(2L, PlayerDb.Scalar(player, PlayerDb.Game, "select OtherModeKnifeCount from OtherModeTable where OtherModeName = 'other 2'"));
        // The test expects 2 after one launch and 3 after the next, one step per launch.
        Assert.Equal(2L, PlayerDb.Scalar(player, PlayerDb.NewPlayer, "select EnterGameIndex from NewPlayerTable"));

        // Changing a synced value and seeing it survive the second launch is how the test tells
        // that the sync was skipped: a second sync would put 5 back.
        PlayerDb.Scalar(player, PlayerDb.Game, "update StageInfoTable set VictoryKnifeCount = @p0 where StageName = 'stage 1'", 6);
        HostSession.Play(player, "quit");
        Assert.Equal(6L, PlayerDb.Scalar(player, PlayerDb.Game, "select VictoryKnifeCount from StageInfoTable where StageName = 'stage 1'"));
        Assert.Equal(3L, PlayerDb.Scalar(player, PlayerDb.NewPlayer, "select EnterGameIndex from NewPlayerTable"));
    }

    [Fact]
    public void PumpkinsWrittenThroughThePlayerAreReadBackByTheNextLaunch()
    {
        string player = HostSession.NewPlayer();
        // One run opens classic mode, taps once, hits an apple and quits, so each launch adds one
        // pumpkin. The count reaching 2 shows that the second launch started from the saved 1.
        string[] pickApple = { "click MainPanel_P ClassicModeButton_FW", "wait 1", "tap", "hit apple", "wait 1", "quit" };
        HostSession.Play(player, pickApple);
        Assert.Equal(1L, PlayerDb.Scalar(player, PlayerDb.Game, "select PlayerGloadCount from PlayerTable"));
        string second = HostSession.Play(player, pickApple);
        Assert.DoesNotContain("[Exception]", second);
        Assert.Equal(2L, PlayerDb.Scalar(player, PlayerDb.Game, "select PlayerGloadCount from PlayerTable"));
    }
}

[Collection("Database")]
public class ImportToolTests
{
    /// <summary>
    /// Use must run before any table tool touches the database, so it is called here in the
    /// constructor.
    /// </summary>
    public ImportToolTests() { InProcessDatabase.Use(); }

    [Fact]
    public void EachImportToolReplacesTheRowsOfItsTableWithTheXml()
    {
        // The edits below spoil each table in a way the XML does not match. They copy rows to make
        // extras, change a count, delete a knife, change a price and a position, and copy the turn
        // rows.
        var stages = SQLiteStageInfoTableTool_G.Instance;
        stages.SQLCopyTableInfo("StageInfoTable", "StageName, VictoryKnifeCount", "StageInfoTable", "StageName || ' copy', 1");
        stages.SQLUpdateStageInfoTableInfo("VictoryKnifeCount", 99, "StageName = 'stage 1'");
        SQLiteKnifeInfoTableTool_G.Instance.SQLDeleteInfo("KnifeInfoTable", "KnifeName = 'knife_2_3'");
        SQLiteKnifeInfoTableTool_G.Instance.SQLUpdateKnifeInfoTableInfo("KnifeApplePrice", 1, "KnifeName = 'knife_0_2'");
        SQLiteOtherModeTableTool_G.Instance.SQLUpdateOtherModeInfoTableInfo("OtherModeKnifePos", "1_2_3", "OtherModeName = 'other 2'");
        SQLiteTurnModeTableTool_G.Instance.SQLCopyTableInfo("TurnModeTable", "TurnModeName", "TurnModeTable", "TurnModeName || ' copy'");

        GameObject tools = new GameObject("ImportTools");
        tools.AddComponent<StageXmlImporter>();
        tools.AddComponent<OtherModeXmlImporter>();
        tools.AddComponent<TurnModeXmlImporter>();
        tools.AddComponent<KnifeXmlImporter>();
        // The tables are read right after this, so the test relies on the importers having done
        // their work by the time their AddComponent calls return.
        UnityEngine.Object.Destroy(tools);

        var allStages = stages.SQLGetAllStageInfoTableInfo(string.Empty);
        // The expected values all come from the XML, not from the edits: 22 stages without the
        // copies, stage 1 with 6 rather than 99, knife_2_3 back, a price of 100 rather than 1,
        // "90" rather than "1_2_3", and 5 turn modes rather than 10.
        Assert.Equal(22, allStages.Count);
        Assert.Equal(6, allStages["stage 1"].victoryKnifeCount);
        var knives = SQLiteKnifeInfoTableTool_G.Instance.SQLGetAllKnifeInfoTableInfo(string.Empty);
        Assert.Equal(21, knives.Count);
        Assert.Equal(KnifeGroup.boss, knives["knife_2_3"].knifeGroup);
        Assert.Equal(100, knives["knife_0_2"].knifeApplePrice);
        Assert.True(knives["knife_0_1"].UnLock);
        var others = SQLiteOtherModeTableTool_G.Instance.SQLGetAllOtherModeInfoTableInfo(string.Empty);
        Assert.Equal(5, others.Count);
        Assert.Equal("90", others["other 2"].knifePos);
        var turns = SQLiteTurnModeTableTool_G.Instance.SQLGetAllTurnModeInfoTableInfo(string.Empty);
        Assert.Equal(5, turns.Count);
        Assert.Equal("0_90_1.5_500_3_0/", turns["turn 1"].turnMode);
    }

    [Fact]
    public void SkillLevelReadsAndWritesItsOwnRowOfTheSkillTable()
    {
        Skill scoreIncrease = new Skill { SkillID = 3 };
        // The setter writes to the skill table row for SkillID 3, so a fresh Skill with the same
        // id reads 2, while id 4 still reads 0.
        scoreIncrease.SkillLevel = 2;
        Assert.Equal(2, new Skill { SkillID = 3 }.SkillLevel);
        Assert.Equal(0, new Skill { SkillID = 4 }.SkillLevel);
    }

    [Fact]
    public void TableCallsCreateAlterCopyDeleteAndCountOnAScratchTable()
    {
        SQLiteTool_G db = SQLiteStageInfoTableTool_G.Instance;
        // The Guid in "N" form has no dashes, so the name is a plain identifier that no other run
        // shares.
        string table = "Scratch" + Guid.NewGuid().ToString("N"), renamed = table + "_2";
        // SQLite counts come back as 64-bit integers, hence the cast to long and the 22L literals
        // below.
        Func<string, long> count = condition => (long)db.SQLScalarInfo(renamed, "count(*)", condition);

        // Creating and renaming a table change no rows, so both calls are expected to return 0.
        Assert.Equal(0, db.SQLCreateTable(table, "Name text, Knives integer"));
        Assert.Equal(0, db.SQLRenameTable(table, renamed));
        db.SQLAddTableAttribute(renamed, "Note text");
        // Two copies give 44 rows: 22 with a null Note and 22 with Note 'copy'.
        Assert.Equal(22, db.SQLCopyTableInfo(renamed, "Name, Knives", "StageInfoTable", "StageName, VictoryKnifeCount"));
        Assert.Equal(22, db.SQLCopyTableInfo(renamed, "Name, Knives, Note", "StageInfoTable", "StageName, VictoryKnifeCount, 'copy'"));
        Assert.Equal(22L, count("Note = 'copy'"));
        // 22 of the 44 rows share a Name with another row, and these are removed, leaving 22
        // distinct names.
        Assert.Equal(22, db.SQLDeleteSameData(renamed, "rowid", "Name"));
        Assert.Equal(22L, count(string.Empty));
        Assert.Equal(22L, (long)db.SQLScalarInfo(renamed, "count(distinct Name)", string.Empty));

        // Trace of the row count: 22 - 1 = 21. The next delete removes 3 of the four rows with
        // Knives = 6, leaving one, so 18 remain. The next removes 3 more, leaving 15, and the last
        // delete takes all 15.
        Assert.Equal(1, db.SQLDeleteInfo(renamed, "Name = 'stage 15'"));
        Assert.Equal(3, db.SQLDeleteInfo(renamed, "Knives = 6", 1, 5));
        Assert.Equal(1L, count("Knives = 6"));
        Assert.Equal(3, db.SQLDeleteInfo(renamed, string.Empty, 0, 3));
        Assert.Equal(15, db.SQLDeleteInfo(renamed, string.Empty));
        Assert.Equal(0L, count(string.Empty));
        // The test expects null, not an exception, both from the now empty table and from the old
        // name that the rename took away.
        Assert.Null(db.SQLScalarInfo(renamed, "Name", string.Empty));
        Assert.Null(db.SQLScalarInfo(table, "Name", string.Empty));
    }
}

[Collection("Database")]
public class DataBaseCopyTests
{
    /// <summary>
    /// Calls LoadDataBase with a name that the test chooses.
    /// </summary>
    class AssetTool : SQLiteTool_G { public AssetTool(string dataBaseName) { LoadDataBase(dataBaseName); } }

    [Fact]
    public void ADataBaseThatCouldNotBeReadFromTheAssetsIsCopiedByTheNextLoad()
    {
        // The fresh player folder and the Guid name make sure that no earlier copy of this
        // database can be found.
        string saved = Application.persistentDataPath, name = "test-" + Guid.NewGuid().ToString("N");
        string asset = Path.Combine(Application.streamingAssetsPath, name + ".sqlite");
        Application.persistentDataPath = HostSession.NewPlayer();
        try
        {
            // At this point no asset file of that name exists, so this load cannot read one. The
            // file is copied into the assets only afterwards, and the second load is expected to
            // find all 22 stages.
            new AssetTool(name);
            File.Copy(Path.Combine(Application.streamingAssetsPath, "KnifeHitDataBase.sqlite"), asset);
            Assert.Equal(22L, new AssetTool(name).SQLScalarInfo("StageInfoTable", "count(*)", string.Empty));
        }
        finally
        {
            // Restoring the path matters because InProcessDatabase will not set it again once it
            // is ready. The asset is deleted so that the assets folder is left as it was.
            Application.persistentDataPath = saved;
            File.Delete(asset);
        }
    }
}

[Collection("Database")]
public class XmlToolTests
{
    public XmlToolTests() { InProcessDatabase.Use(); }

    /// <summary>
    /// Returns the name without ".xml", because the XML tools take a file name in the streaming
    /// assets, not a path.
    /// </summary>
    static string WriteAsset(string xml)
    {
        string name = "test-" + Guid.NewGuid().ToString("N");
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, name + ".xml"), xml);
        return name;
    }

    [Fact]
    public void CreatesAndReadsSkillPlayerLevelAndKnifeFiles()
    {
        string created = "test-" + Guid.NewGuid().ToString("N");
        // One skill with two prices and a single gain, checked at 625 and 626.
        string skills = WriteAsset("<root><skill><id>7</id><name>Shield</name><describe>d</describe><maxlevel>3</maxlevel><unlocklevel>2</unlocklevel>"
            + "<levelPrice><skillcost>100</skillcost><skillcost>200</skillcost></levelPrice><levelgain><skillgain>0.5</skillgain></levelgain></skill></root>");
        string levels = WriteAsset("<Playerlevel><levels><exp>100</exp><exp>250</exp></levels></Playerlevel>");
        string knives = WriteAsset("<allKnives>" + Knife("a", 1, "TRUE", 3, 0, 5) + Knife("b", 2, "FALSE", 1, 40, 0) + "</allKnives>");
        try
        {
            NormalSingleton<XMLToolScript>.Instance.CreateXml(created);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Application.streamingAssetsPath, created + ".xml"));
            Assert.Equal("SkillName", doc.DocumentElement.Name);

            Skill skill = Assert.Single(XMLToolScript.Instance.AnalysisSkillXml(skills));
            Assert.Equal((7, "Shield", 3, 2, "d"), (skill.SkillID, skill.SkillName, skill.MaxLevel, skill.UnlockForPlayerLevel, skill.Describe));
            Assert.Equal(new[] { "100", "200" }, new[] { skill.levelPrice[0].InnerText, skill.levelPrice[1].InnerText });
            Assert.Equal(1, skill.levelgain.Count);

            // AnalysisPlayerXml's result is read back from GameManager.player, so a player must be
            // set first.
            GameManager.player = new Player(1, 1, 0, 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, "knife_0_1", Player.ADType.TypeDefault, (Player.VipType)0);
            XMLToolScript.Instance.AnalysisPlayerXml(levels);
            Assert.Equal("250", GameManager.player.EXPerLevel[1].InnerText);

            var list = XMLToolScript.Instance.AnalysisKnifeXml(knives);
            // Every knife from Knife has row 2 and column 3, so knife "a" on page 1 is expected at
            // (1, 2, 3).
            Assert.Equal(new Vector3(1, 2, 3), list[0].knifePos);
            // The group numbers 3 and 1 are expected to read as KnifeGroup.VIP and
            // KnifeGroup.movie, and the strings "TRUE" and "FALSE" as unlocked and locked.
            Assert.Equal((true, KnifeGroup.VIP, 5), (list[0].UnLock, list[0].knifeGroup, list[0].KnifeMoviePrice));
            Assert.Equal((false, KnifeGroup.movie, 40), (list[1].UnLock, list[1].knifeGroup, list[1].knifeApplePrice));
        }
        finally
        {
            // File.Delete does not throw for a missing file, so the cleanup runs even if CreateXml
            // wrote nothing.
            foreach (string name in new[] { created, skills, levels, knives })
                File.Delete(Path.Combine(Application.streamingAssetsPath, name + ".xml"));
        }
    }

    /// <summary>
    /// Builds one knife element. Row, column, shadow name and image name are the same for every
    /// knife.
    /// </summary>
    static string Knife(string name, int page, string unLock, int group, int applePrice, int moviePrice)
    {
        return "<knife><KnifeName>" + name + "</KnifeName><KnifePage>" + page + "</KnifePage><KnifeRow>2</KnifeRow><KnifeColumn>3</KnifeColumn><KnifeUnLock>" + unLock
            + "</KnifeUnLock><KnifeShadowName>s</KnifeShadowName><KnifeImageName>i</KnifeImageName><KnifeGroup>" + group + "</KnifeGroup><KnifeApplePrice>" + applePrice
            + "</KnifeApplePrice><KnifeMoviePrice>" + moviePrice + "</KnifeMoviePrice></knife>";
    }
}
