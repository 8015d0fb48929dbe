/*
 * Holds one knife's shop record and moves it between the SQLite table KnifeInfoTable and memory.
 * SQLiteKnifeInfoTableTool_G reads rows as column-name dictionaries, and SQLKnifeInfoToKnifeInfo
 * turns each row into a KnifeInfo_G. KnifeInfoToSQLAttribute goes the other way for inserts. After
 * construction, setting UnLock or KnifeMoviePrice to a new value writes that column back through
 * the shared Instance, keyed on the knife name, and refreshes the shop widgets. This keeps the
 * object, the table and the UI in step. The group helpers fix the integer codes 0 to 3 stored in
 * the KnifeGroup column.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameObjectResourcesConst_G;

public class KnifeInfo_G
{
    /// <summary>
    /// Backing field for UnLock. The constructor writes it directly, so loading a row never
    /// triggers the setter's database write or UI updates.
    /// </summary>
    private bool unLock;
    /// <summary>
    /// Backing field for KnifeMoviePrice, also filled directly by the constructor so that loading a
    /// row has no side effects.
    /// </summary>
    private int knifeMoviePrice;
    /// <summary>
    /// Starts true and is cleared at the end of the only constructor. While it is true, both
    /// setters store the value and return without touching the database or UI.
    /// </summary>
    private bool isDefault = true;
    /*
     * 特点8：属性变更
    */

    public string knifeName { get; private set; }
    /// <summary>
    /// x is the shop page, y the row and z the column, as read from KnifePage, KnifeRow and
    /// KnifeColumn; only whole numbers are stored.
    /// </summary>
    public Vector3 knifePos { get; private set; }
    public bool UnLock
    {
        get { return unLock; }
        // The side effects below run only when the value actually changes, so assigning the
        // current value again does nothing.
        set
        {
            bool oldValue = unLock;
            unLock = value;
            if (oldValue == unLock || isDefault)
            {
                return;
            }
            // Stores 1 or 0 in KnifeUnLock for the row whose KnifeName matches this knife, before
            // any of the UI work below.
            SQLiteKnifeInfoTableTool_G.Instance.SQLUpdateKnifeInfoTableInfo("KnifeUnLock", BoolToInt(unLock), $"KnifeName = {SQLiteTool_G.Instance.StringToSQLString(knifeName)}");

            //刀盒图片颜色随解锁变化：更变背景图片颜色 刀盒图片 变化
            Image img = KnifeDefaultInfoDeploy_G.Instance.GetKnifeImageBGbyKnife(this).GetComponent<Image>();
            if (unLock)
            {
                // Unlocking recolours the background and sets the sprite of its first child to the
                // shop image looked up by knife name.
                img.color = _KNIFESHOP_KNIFEIMAGEBG_UNLOCK_color;
                img.transform.GetChild(0).GetComponent<Image>().sprite = allKnifeImage_shop[knifeName];
                //设置当前特殊来源解锁的刀的总数 
                switch (knifeGroup)
                {
                    // Apple knives are tracked as still locked, in one list per page. Unlocking
                    // removes the name from the list at index knifePos.x, so a knife on page 2
                    // leaves allLockAppleKnifes[2].
                    case KnifeGroup.apple:
                        GameController_G.Instance.allLockAppleKnifes[(int)knifePos.x].Remove(knifeName);
                        break;
                    // Dictionary.Add throws if the name is already present; the change check above
                    // keeps one object from adding itself twice.
                    case KnifeGroup.movie:
                        GameController_G.Instance.allUnLockMovieKnifes.Add(knifeName, this);
                        GameObject uiObj = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "MovieProgressSlider_FW");
                        // The slider shows the unlocked fraction. For example, 3 of 12 movie
                        // knives gives 0.25 and a label reading 3/12. The float cast keeps the
                        // division from truncating to 0.
                        uiObj.GetComponent<Slider>().value = GameController_G.Instance.allUnLockMovieKnifes.Count / (float)GameSettingConst_G._KNIFE_ALLMOVIEKNIFE_count;
                        // Child 3 of the slider object holds the count label.
                        uiObj.transform.GetChild(3).GetComponent<Text>().text = GameController_G.Instance.allUnLockMovieKnifes.Count + "/" + GameSettingConst_G._KNIFE_ALLMOVIEKNIFE_count;
                        break;
                    // Boss and VIP follow the same steps as movie, each with its own dictionary,
                    // widget and total.
                    case KnifeGroup.boss:
                        GameController_G.Instance.allUnLockBossKnifes.Add(knifeName, this);
                        GameObject bossObj = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "BossProgressSlider_FW");
                        bossObj.GetComponent<Slider>().value = GameController_G.Instance.allUnLockBossKnifes.Count / (float)GameSettingConst_G._KNIFE_ALLBOSSKNIFE_count;
                        bossObj.transform.GetChild(3).GetComponent<Text>().text = GameController_G.Instance.allUnLockBossKnifes.Count + "/" + GameSettingConst_G._KNIFE_ALLBOSSKNIFE_count;
                        break;
                    case KnifeGroup.VIP:
                        GameController_G.Instance.allUnLockVipKnifes.Add(knifeName, this);
                        GameObject vipObj = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "VIPProgressSlider_FW");
                        vipObj.GetComponent<Slider>().value = GameController_G.Instance.allUnLockVipKnifes.Count / (float)GameSettingConst_G._KNIFE_ALLVIPKNIFE_count;
                        vipObj.transform.GetChild(3).GetComponent<Text>().text = GameController_G.Instance.allUnLockVipKnifes.Count + "/" + GameSettingConst_G._KNIFE_ALLVIPKNIFE_count;
                        break;
                    default:
                        break;
                }

            }
            else
            {
                // Relocking only restores the locked colour; the group collections and the sprite
                // are left as they are.
                img.color = _KNIFESHOP_KNIFEIMAGEBG_LOCK_color;
            }
        }
    }
    public string knifeShadowName { get; private set; }
    public string knifeImageName { get; private set; }
    public KnifeGroup knifeGroup { get; private set; }
    public int knifeApplePrice { get; private set; }
    public int KnifeMoviePrice
    {
        get { return knifeMoviePrice; }
        set
        {
            int oldValue = knifeMoviePrice;
            knifeMoviePrice = value;
            // Same guard as in UnLock: an unchanged price, or a change made while the object is
            // still being built, skips the write and the UI sync.
            if (knifeMoviePrice == oldValue || isDefault)
            {
                return;
            }
            SQLiteKnifeInfoTableTool_G.Instance.SQLUpdateKnifeInfoTableInfo("KnifeMoviePrice", knifeMoviePrice, $"KnifeName = {SQLiteTool_G.Instance.StringToSQLString(knifeName)}");
            //detailUI广告解锁价格同步
            Text unLockCostText = UIManager_G.instance.GetWidget("KnifeShopPanel_P", "MovieUnLockButton_FW").transform.GetChild(0).GetComponent<Text>();
            // The button text is parsed and reduced by one, so "3" becomes "2". The new price
            // itself is not read here, and text that is not an integer makes int.Parse throw.
            unLockCostText.text = (int.Parse(unLockCostText.text) - 1).ToString();
        }
    }

    public KnifeInfo_G(string knifeName, Vector3 knifePos, bool unLock, string knifeShadowName, string knifeImageName, KnifeGroup knifeGroup, int knifeApplePrice, int knifeMoviePrice)
    {
        this.knifeName = knifeName;
        this.knifePos = knifePos;
        this.unLock = unLock;
        this.knifeShadowName = knifeShadowName;
        this.knifeImageName = knifeImageName;
        this.knifeGroup = knifeGroup;
        this.knifeApplePrice = knifeApplePrice;
        this.knifeMoviePrice = knifeMoviePrice;
        // Clearing the flag last lets every later property assignment reach the database and UI.
        isDefault = false;
    }

    /// <summary>
    /// Builds the value list for an insert in column order: name, page, row, column, unlock, shadow
    /// name, image name, group, apple price, movie price. Strings are quoted by StringToSQLString
    /// and positions are truncated, so (1.9, 2, 0) becomes 1, 2, 0.
    /// </summary>
    public static string KnifeInfoToSQLAttribute(KnifeInfo_G knife)
    {
        int knifeGroup = GetIDByGroup(knife.knifeGroup);
        return string.Concat(
             SQLiteTool_G.Instance.StringToSQLString(knife.knifeName), ", ",
            (int)knife.knifePos.x, ", ", (int)knife.knifePos.y, ", ", (int)knife.knifePos.z, ", ",
            BoolToInt(knife.UnLock), ", ", SQLiteTool_G.Instance.StringToSQLString(knife.knifeShadowName), ", ", SQLiteTool_G.Instance.StringToSQLString(knife.knifeImageName), ", ",
            knifeGroup, ", ",
            knife.knifeApplePrice, ", ", knife.KnifeMoviePrice
            );
    }
    public static KnifeInfo_G SQLKnifeInfoToKnifeInfo(Dictionary<string, object> sqlKnifeInfo)
    {
        // SQLite integers arrive boxed as long, so each is unboxed as long before being narrowed
        // to int; unboxing straight to int would throw InvalidCastException.
        return new KnifeInfo_G(
            sqlKnifeInfo["KnifeName"].ToString(),
            new Vector3((int)(long)sqlKnifeInfo["KnifePage"], (int)(long)sqlKnifeInfo["KnifeRow"], (int)(long)sqlKnifeInfo["KnifeColumn"]),
            IntToBool((int)(long)sqlKnifeInfo["KnifeUnLock"]),
            sqlKnifeInfo["KnifeShadowName"].ToString(),
            sqlKnifeInfo["KnifeImageName"].ToString(),
            GetGroupByID((int)(long)sqlKnifeInfo["KnifeGroup"]),
            (int)(long)sqlKnifeInfo["KnifeApplePrice"],
            (int)(long)sqlKnifeInfo["KnifeMoviePrice"]);
    }

    /// <summary>
    /// Unknown codes fall back to apple, so 7 gives KnifeGroup.apple. GetIDByGroup reverses this
    /// mapping for codes 0 to 3.
    /// </summary>
    public static KnifeGroup GetGroupByID(int id)
    {
        switch (id)
        {
            case 0:
                return KnifeGroup.apple;
            case 1:
                return KnifeGroup.movie;
            case 2:
                return KnifeGroup.boss;
            case 3:
                return KnifeGroup.VIP;
            default:
                return KnifeGroup.apple;
        }
    }
    public static int GetIDByGroup(KnifeGroup group)
    {
        switch (group)
        {
            case KnifeGroup.apple:
                return 0;
            case KnifeGroup.movie:
                return 1;
            case KnifeGroup.boss:
                return 2;
            case KnifeGroup.VIP:
                return 3;
            default:
                return 0;
        }
    }
    public static int BoolToInt(bool a)
    {
        if (a) return 1;
        return 0;
    }
    /// <summary>
    /// Any non-zero value counts as true, so 2 returns true; BoolToInt only ever produces 0 or 1.
    /// </summary>
    public static bool IntToBool(int a)
    {
        if (a == 0) return false;
        return true;
    }
}

public class SQLiteKnifeInfoTableTool_G : SQLiteTool_G
{
    /// <summary>
    /// 读取数据库
    /// </summary>
    protected SQLiteKnifeInfoTableTool_G(string dataBaseName)
    {
        // The constructor is protected and opens the named database once; the static Instance
        // below is the shared handle that the KnifeInfo_G setters use.
        LoadDataBase(dataBaseName);
    }


    /// <summary>
    /// 添加内容
    /// </summary>
    /// <param name="knife">添加的数据</param>
    /// <returns></returns>
    public int SQLAddKnifeInfoTableInfo(KnifeInfo_G knife)
    {
        return SQLAddInfo("KnifeInfoTable", KnifeInfo_G.KnifeInfoToSQLAttribute(knife));
    }
    /// <summary>
    /// Strings are quoted through StringToSQLString and other values go through ToString. For
    /// example, ("KnifeMoviePrice", 5, cond) becomes KnifeMoviePrice = 5, applied to the rows
    /// matching cond.
    /// </summary>
    public int SQLUpdateKnifeInfoTableInfo(string attribute, object info, string sqlCondition)
    {
        if (info is string)
        {
            info = StringToSQLString((string)info);
        }
        string tableNameValue = attribute + " = " + info.ToString();
        return SQLUpdateInfo("KnifeInfoTable", tableNameValue, sqlCondition);
    }

    /// <summary>
    /// 返回所有该条件中的刀牌信息
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, KnifeInfo_G> SQLGetAllKnifeInfoTableInfo(string sqlCondition)
    {
        // Results are keyed by knife name. Dictionary.Add throws if two matching rows share a
        // name, and no matching rows gives an empty dictionary.
        Dictionary<string, KnifeInfo_G> knifeInfoDic = new Dictionary<string, KnifeInfo_G>();

        List<Dictionary<string, object>> sqlKnifeInfoList = SQLQueryAllInfo("KnifeInfoTable", "*", sqlCondition);
        for (int i = 0; i < sqlKnifeInfoList.Count; i++)
        {
            Dictionary<string, object> sqlKnifeInfo = sqlKnifeInfoList[i];
            KnifeInfo_G knife = KnifeInfo_G.SQLKnifeInfoToKnifeInfo(sqlKnifeInfo);
            knifeInfoDic.Add(knife.knifeName, knife);
        }
        return knifeInfoDic;
    }
    public Dictionary<string, KnifeInfo_G>[] SQLGetAllUnLockKnifeInfo()
    {
        // Index 0 gets the rows matching KnifeUnLock = true and index 1 the rows matching false.
        Dictionary<string, KnifeInfo_G>[] knifeInfos = new Dictionary<string, KnifeInfo_G>[2];

        knifeInfos[0] = SQLGetAllKnifeInfoTableInfo("KnifeUnLock = true");
        knifeInfos[1] = SQLGetAllKnifeInfoTableInfo("KnifeUnLock = false");

        return knifeInfos;
    }


    //static readonly 静态只读属性
    public static readonly SQLiteKnifeInfoTableTool_G Instance = new SQLiteKnifeInfoTableTool_G("KnifeHitDataBase");
}
