/*
 * Loads the sprites that the shop and stage screens use, once, in Awake, and keeps them in static
 * fields and dictionaries so other scripts can read them without calling Resources.Load again.
 * Knife sprites are keyed by the allKnifes keys and stage sprites by the allStages keys, both read
 * from GameController_G.Instance, and grade sprites are keyed by HitGrade.
 * GameController_G.Instance and its two collections must be filled before this Awake runs. Readers
 * such as KnifeDefaultInfoDeploy_G.Awake and KnifeImageClickEvent_G.OnPointerClick must run after
 * it, because every dictionary stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏资源信息 - 用来存的GameObject类
/// </summary>
public class GameObjectResourcesConst_G : MonoBehaviour
{
    /// <summary>
    /// Shop-sized knife sprites, keyed by the allKnifes dictionary key; readers look entries up
    /// with KnifeInfo_G.knifeName.
    /// </summary>
    public static Dictionary<string, Sprite> allKnifeImage_shop;
    public static Dictionary<string, Sprite> allKnifeImage_fight;
    /// <summary>
    /// Locked knives show the shadow sprite in the shop grid in place of the shop sprite.
    /// </summary>
    public static Dictionary<string, Sprite> allKnifeShadow;
    public static Color _KNIFESHOP_KNIFEIMAGEBG_UNLOCK_color;
    public static Color _KNIFESHOP_KNIFEIMAGEBG_LOCK_color;

    public static Sprite _STAGE_GOLDAPPLE_sprite;
    public static Sprite _STAGE_APPLE_sprite;
    public static Dictionary<string, Sprite> allStageImage;
    public static Dictionary<string, Sprite> allStageShakeImage;

    public static Dictionary<HitGrade, Sprite> allGradeImage;

    public static Sprite _CONTINUE_STAGEHEAD_CURRENTSTAGE_sprite;
    public static Sprite _CONTINUE_STAGEHEAD_NORMALSTAGE_sprite;

    public static Sprite _MAINPANEL_VISITFACEBOOK_sprite;
    public static Sprite _MAINPANEL_VISITFACEGOOGLEPLAY_sprite;

    /// <summary>
    /// The names are hashed once, so Animator calls can pass an int id instead of the string each
    /// time.
    /// </summary>
    public static readonly int _ANIMATION_SHOOTKNIFE_hashID = Animator.StringToHash("ShootKnifeAnimation");
    public static readonly int _ANIMATION_POPUPBOSSKNIFEWINDOWS_hashID = Animator.StringToHash("PopUpWindowsAnimation");

    void Awake()
    {
        // Both tints have alpha 0.9: KnifeDefaultInfoDeploy_G puts the lighter violet behind
        // unlocked knives and the near-black blue behind locked ones.
        _KNIFESHOP_KNIFEIMAGEBG_UNLOCK_color = new Color(0.28f,0.263f,0.604f,0.9f);
        _KNIFESHOP_KNIFEIMAGEBG_LOCK_color = new Color(0.0353f, 0.055f, 0.208f,0.9f);

        _STAGE_GOLDAPPLE_sprite = Resources.Load<Sprite>("StageFight/zp_ng_sel");
        _STAGE_APPLE_sprite = Resources.Load<Sprite>("StageFight/zp_ng_nor");

        _MAINPANEL_VISITFACEBOOK_sprite = Resources.Load<Sprite>("MainPanel/bottom_icon_facebook");
        _MAINPANEL_VISITFACEGOOGLEPLAY_sprite = Resources.Load<Sprite>("MainPanel/bottom_icon_Googleplay");

        _CONTINUE_STAGEHEAD_CURRENTSTAGE_sprite = Resources.Load<Sprite>("StageFight/icon_zhishi_Sel");
        _CONTINUE_STAGEHEAD_NORMALSTAGE_sprite = Resources.Load<Sprite>("StageFight/icon_zhishi_nor");

        allKnifeImage_shop = new Dictionary<string, Sprite>();
        allKnifeImage_fight = new Dictionary<string, Sprite>();
        allKnifeShadow = new Dictionary<string, Sprite>();

        // Walks allKnifes by index and loads three sprites per knife under Resources/knife_new.
        // The shop and fight versions come from the same knifeImageName in different folders, and
        // the shadow comes from knifeShadowName.
        for (int i = 0; i < GameController_G.Instance.allKnifes.Count; i++)
        {
            string knifeName = KnifeShopButtonsEventController_G.GetKeyInDicByIndex<KnifeInfo_G>(GameController_G.Instance.allKnifes, i);
            Sprite tempSprite_shop = Resources.Load<Sprite>("knife_new/shop/" + GameController_G.Instance.allKnifes[knifeName].knifeImageName);

            Sprite tempSprite_fight = Resources.Load<Sprite>("knife_new/" + GameController_G.Instance.allKnifes[knifeName].knifeImageName);
            Sprite tempSprite_shadow = Resources.Load<Sprite>("knife_new/shadow/" + GameController_G.Instance.allKnifes[knifeName].knifeShadowName);

            // Dictionary.Add throws on a repeated key, so the key returned for each index must be
            // distinct; Resources.Load returns null for a path it can't find, and that null is
            // stored as the value.
            allKnifeImage_shop.Add(knifeName, tempSprite_shop);
            allKnifeShadow.Add(knifeName, tempSprite_shadow);
            allKnifeImage_fight.Add(knifeName, tempSprite_fight);
        }

        // STAGE
        allStageImage = new Dictionary<string, Sprite>();
        allStageShakeImage = new Dictionary<string, Sprite>();
        // Same pattern for stages: the turnplate image and the shake image come from separate
        // folders and are stored under the same stage key.
        for (int i = 0; i < GameController_G.Instance.allStages.Count; i++)
        {
            string stageName = KnifeShopButtonsEventController_G.GetKeyInDicByIndex<StageInfo_G>(GameController_G.Instance.allStages, i);
            Sprite tempSprite_image = Resources.Load<Sprite>("Stage/Image/" + GameController_G.Instance.allStages[stageName].turnplateImageName);
            Sprite tempSprite_Shake = Resources.Load<Sprite>("Stage/Shake/" + GameController_G.Instance.allStages[stageName].stageShakeImageName);

            allStageImage.Add(stageName, tempSprite_image);
            allStageShakeImage.Add(stageName, tempSprite_Shake);
        }

        // gradeSprites
        allGradeImage = new Dictionary<HitGrade, Sprite>();
        // One sprite for each of the seven grades from A to SSS; looking up any HitGrade not added
        // here with the indexer throws KeyNotFoundException.
        allGradeImage.Add(HitGrade.A, Resources.Load<Sprite>("StageFight/hits_a"));
        allGradeImage.Add(HitGrade.B, Resources.Load<Sprite>("StageFight/hits_b"));
        allGradeImage.Add(HitGrade.C, Resources.Load<Sprite>("StageFight/hits_c"));
        allGradeImage.Add(HitGrade.D, Resources.Load<Sprite>("StageFight/hits_d"));
        allGradeImage.Add(HitGrade.S, Resources.Load<Sprite>("StageFight/hits_s"));
        allGradeImage.Add(HitGrade.SS, Resources.Load<Sprite>("StageFight/hits_ss"));
        allGradeImage.Add(HitGrade.SSS, Resources.Load<Sprite>("StageFight/hits_sss"));
    }
}
