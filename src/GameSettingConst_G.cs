/*
 * Holds the shop and stage tuning values as constants and static fields: page numbers for each
 * knife group, header and button texts, knife counts, knife physics and timing numbers, colours
 * and object tags. The static constructor fills the apple random-button price table before any
 * static member of the class is first used.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 游戏参数设定
/// </summary>
public class GameSettingConst_G
{
    /// <summary>
    /// Indexed by header toggle position, and it matches KnifePageMoveController_G.Update: that
    /// method turns on toggle 2 for page 0, toggle 1 for page 1, toggle 3 for page 2 and toggle 0
    /// for page 3.
    /// </summary>
    public static readonly int[] _PAGE_ALLKINDSKNIFE_startPage = { 3,1,0,2,3 };
    public const int _PAGE_APPLEKNIFE_startPage = 0;
    public const int _PAGE_MOVIEKNIFE_startPage = 1;
    public const int _PAGE_BOSSKNIFE_startPage = 2;
    public const int _PAGE_VIPKNIFE_startPage = 3;
    /// <summary>
    /// Number of knife pages. KnifeDefaultInfoDeploy_G walks this many pages of 16 slots (48
    /// passes), and FlipPage stops moving forward at page count - 1, which is 2.
    /// </summary>
    public const int _PAGE_ALLKNIFE_count = 3;

    /// <summary>
    /// Scales the drag distance before OnPointerUp compares it with one content child's share of
    /// the scrollbar, so a larger value lets a shorter drag flip a page.
    /// </summary>
    public const float _PAGE_MOVESPEED_sensitivity = 2.5f;

    public const string _BOSSKNIFE_UNLOCKIMAGE_text = "BOSS DEFEATED";
    public const string _BOSSKNIFE_LOCKIMAGE_text = "DEFEAT BOSS";

    public const string _KNIFEPANELHEAD_APPLEPAGETEXT_text = "GET FOR PUMPKINS";
    public const string _KNIFEPANELHEAD_MOVIEPAGETEXT_text = "WATCH VIDEOS";
    public const string _KNIFEPANELHEAD_BOSSPAGETEXT_text = "BOSS KNIVES";
    public const string _KNIFEPANELHEAD_VIPPAGETEXT_text = "KNIFE PACKS";

    public const int _KNIFE_ALLAPPLEKNIFE_count = 16;
    public const int _KNIFE_ALLMOVIEKNIFE_count = 16;
    public const int _KNIFE_ALLBOSSKNIFE_count = 16;
    /// <summary>
    /// The three boss counts are cumulative upper bounds on a boss knife's 1-based slot number:
    /// slots 1 to 4 are normal, 5 to 12 are rare and 13 to 16 are legend.
    /// </summary>
    public const int _KNIFE_NORMALBOSSKNIFE_count = 4;
    public const int _KNIFE_RAREBOSSKNIFE_count = 12;
    public const int _KNIFE_LEGENDBOSSKNIFE_count = 16;
    public const int _KNIFE_ALLVIPKNIFE_count = 16;
    
    /// <summary>
    /// Random-button price keyed by page number. Only page 0 has an entry, and page 0 is the only
    /// page for which KnifePageMoveController_G.Update reads it; readonly fixes the reference, not
    /// the contents.
    /// </summary>
    public static readonly Dictionary<int, int> _APPLEKNIFEPAGE_APPLERANDOMBTN_price;

    public const float _STAGE_KNIFESHOOT_speed = 400f;
    public const float _STAGE_KNIFEFALL_speed = -120;
    public const float _STAGE_KNIFE_mass = 150;
    public const float _STAGE_KNIFEFALL_torque = 40;

    public const float _STAGE_GAMEOVERWAIT_time = 0.6f;
    public const float _STAGE_SKILLTOUCHWAIT_time = 1f;
    public const string _STAGE_SHIELDSKILLTOUCHSHOW_text = "SECOND CHANCE";
    public const string _STAGE_RECONTINUESKILLTOUCHSHOW_text = "EXTRA CONTINUE";
    /// <summary>
    /// Not const, so this starting state can be reassigned at run time.
    /// </summary>
    public static OverState _CLASSICSTAGE_STARTSTATE_overState = OverState.GameOver1;
    public const float _CLASSICSTAGE_DOUBLEHITINTERVAL_time = 1.5f;
    public const float _SLIDESTAGE_DOUBLEHITINTERVAL_time = 2f;

    public static Color _STAGE_HPSTARTCOLOR_color = new Color(0.9255f, 0.3686f, 0.263f, 1);
    public static Color _STAGE_HPLASTCOLOR_color = new Color(1, 0.72f, 170/255f, 1);
    public static Color _STAGE_HPEMPTYCOLOR_color = new Color(1, 1, 1,0.2f);

    public const float _CONTINUE_CONTINUEWAIT_time = 10f;

    public const int _DEATHCOUNT_MUSTHTOSEEAD_count = 2;

    public const int _VISITWEBPAGE_PRESENT_count = 60;

    public static Color _QUALITY_RARE_color = new Color(0.843f, 0.42f, 1, 1);
    public static Color _QUALITY_LEGEND_color = new Color(1, 0.784f, 0.263f, 1);

    public static Color _STAGEFIGHT_ADDSCORE_color = new Color(0.99f, 0.902f, 0.314f, 1);

    public const float _STAGE_NORMALHIT_score = 10f;     //一般情况下 击中靶子的基础分数

    public const string _STAGE_APPLE_tag = "Apple";
    public const string _STAGE_GOLDAPPLE_tag = "GoldApple";
    public const string _STAGE_KNIFE_tag = "Knife";
    public const string _STAGE_SHOOTKNIFE_tag = "ShootKnife";
    public const string _STAGE_OTHER_tag = "Other";
    public const string _STAGE_KNIFEICON_tag = "KnifeIcon";
    public const string _STAGE_TURNPLATE_tag = "Target";

    static GameSettingConst_G()
    {
        _APPLEKNIFEPAGE_APPLERANDOMBTN_price = new Dictionary<int, int>();

        _APPLEKNIFEPAGE_APPLERANDOMBTN_price.Add(0, 350);
    }
}
