/*
 * Builds each stage on the turnplate. It picks the next StageInfo_G from GameController_G's
 * tables, sets the turnplate image, the stage-name text and the progress header, places pooled
 * fixed knives and apples at the angles from an OtherModeInfo_G, and starts TurnplateTurn_G with
 * the stage's turn mode. Positions are polar offsets from the turnplate centre, with angle 0 at
 * the top and positive angles going clockwise. RecicleStage sends the knives, apples, apple
 * effects and the turnplate back to ObjectPoolTool_G.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载下一个关卡
/// </summary>
public class LoadNextStage_G : MonoBehaviour
{

    public static LoadNextStage_G Instance;

    public Sprite turnplateDefaultImage;

    /// <summary>
    /// 当前的关卡
    /// </summary>
    public StageInfo_G currentStage;

    /// <summary>
    /// 下一个关卡
    /// </summary>
    public StageInfo_G nextStage;


    /// <summary>
    /// 关卡是第几关
    /// </summary>
    [HideInInspector]
    public int stageIndex;

    /// <summary>
    /// 当前关卡的神奇面板
    /// </summary>
    [HideInInspector]
    public Transform currentTurnplate;
    
    /// <summary>
    /// 当前关卡的幸运照片
    /// </summary>
    private Transform stageHead;

    /// <summary>
    /// 关卡的其它模式信息
    /// </summary>
    public OtherModeInfo_G currentOtherMode;

    /// <summary>
    /// 关卡顶部的文本
    /// </summary>
    [HideInInspector]
    public Text stageName;

    /// <summary>
    /// 当前关卡的圆盘图片
    /// </summary>
    [HideInInspector]
    public Image currentTurnplateImage;

    /// <summary>
    /// Holds the higher of the player's MaxStage and MaxStage_Classic and is recomputed each time
    /// this component is enabled.
    /// </summary>
    public static int originalMaxStage;



    void Awake()
    {
        Instance = this;
        stageHead = UIManager_G.instance.GetWidget("StagePanel_P", "StageHead_FW").transform;
        stageName = UIManager_G.instance.GetWidget("StagePanel_P", "CurrentStage_FW").GetComponent<Text>();

        // Every placement method below positions objects relative to this pooled turnplate.
        currentTurnplate = ObjectPoolTool_G.Instance.SpawnTurnplate().transform;
    }

    private void OnEnable()
    {
        originalMaxStage = GameManager.player.MaxStage >= GameManager.player.MaxStage_Classic ? GameManager.player.MaxStage : GameManager.player.MaxStage_Classic;
    }


    /// <summary>
    /// 获得下一个关卡
    /// </summary>
    /// <param name="currentStage"></param>
    /// <returns></returns>
    public StageInfo_G GetNextStage(StageInfo_G currentStage)
    {
        // 如果为空, 或者当前关的下一个关卡名字为empty, 则进入第一关
        if (currentStage == null || currentStage.nextStageName == string.Empty)
        {
            // With no current stage, or an empty nextStageName, the game mode picks the first
            // stage; for any other mode nextStage keeps its previous value.
            switch (KnifeHitControl_G.Instance.gameMode)
            {
                case GameMode.ClassicMode:
                    nextStage = GameController_G.Instance.allStages["stage 1"];
                    break;
                case GameMode.SlideKnifeMode:
                    nextStage = GameController_G.Instance.allStages["stage 1_B"];
                    break;
                default:
                    break;
            }
            
            return nextStage;
        }
        // 如果当前关的下一个关卡名字分割后长度等于1
        string[] nextStageNames = currentStage.nextStageName.Split('/');
        if (nextStageNames.Length == 1)
        {
            nextStage = GameController_G.Instance.allStages[currentStage.nextStageName];
            return nextStage;
        }
        // Int Random.Range excludes its upper bound, so the pick covers every name except the
        // last, and the last name becomes the chosen stage's follow-up. For example, "a/b/c" picks
        // a or b and then sets its nextStageName to "c", which writes into the StageInfo_G stored
        // in allStages.
        int random = Random.Range(0, nextStageNames.Length - 1);
        nextStage = GameController_G.Instance.allStages[nextStageNames[random]];
        nextStage.nextStageName = nextStageNames[nextStageNames.Length-1];

        return nextStage;
    }

    public void LoadStage(StageInfo_G stage)
    {
        KnifeHitControl_G.Instance.currentKnifeIndex = 0;

        // Uses turnplateDefaultImage when the stored sprite is null.
        currentTurnplateImage.sprite = GameObjectResourcesConst_G.allStageImage[nextStage.stageName] != null ? GameObjectResourcesConst_G.allStageImage[nextStage.stageName] : turnplateDefaultImage; 

        // 处理顶部的幸运照片
        KnifeHitControl_G.Instance.turnplateWhiteEffect.GetComponent<Image>().sprite = GameObjectResourcesConst_G.allStageShakeImage[stage.stageName];

        DeployStageHead(this.stageHead);

        // 处理关卡名字显示
        stageName.text = stage.stageName.Split('_')[0];

        // 处理关卡名字背景颜色
        switch (stage.quality)
        {
            // Quality 0 is white, 1 is rare and 2 is legendary; any other value keeps the previous
            // stage's colour.
            case 0:
                stageName.color = Color.white;
                break;
            case 1:
                stageName.color = GameSettingConst_G._QUALITY_RARE_color;
                break;
            case 2:
                stageName.color = GameSettingConst_G._QUALITY_LEGEND_color;
                break;
            default:
                break;
        }

        // 处理关卡胜利条件
        KnifeHitControl_G.Instance.AlterKnifeSign(KnifeHitControl_G.Instance.allKnifeSigns.Count - stage.victoryKnifeCount);

        // 处理关卡附加模式
        string[] otherModes = stage.turnplateOtherMode.Split('/');
        if (otherModes.Length > 1)
        {
            // Here the upper bound is the full length, so every listed mode can be chosen.
            int random = Random.Range(0, otherModes.Length);
            currentOtherMode = GameController_G.Instance.allOtherMode[otherModes[random]];
        }
        else
        {
            currentOtherMode = GameController_G.Instance.allOtherMode[otherModes[0]];
        }

        // knifePos and applePos hold angles in degrees separated by '_'. They need at least
        // knifeCount and appleCount entries, or the array index goes out of range.
        string[] knifeAngles = currentOtherMode.knifePos.Split('_');
        for (int i = 0; i < currentOtherMode.knifeCount; i++)
        {
            var go = ObjectPoolTool_G.Instance.SpawnOtherKnife();
            SetOtherPos(float.Parse(knifeAngles[i]), go.transform);
            // Knives get a z rotation of 180 minus their placement angle, while apples below get
            // the negative angle.
            go.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 180-float.Parse(knifeAngles[i])));
            KnifeHitControl_G.Instance.allOtherKnifes.Add(go);
        }

        string[] appleAngles = currentOtherMode.applePos.Split('_');
        for (int i = 0; i < currentOtherMode.appleCount; i++)
        {
            var go = ObjectPoolTool_G.Instance.SpawnApple();
            SetApplePos(float.Parse(appleAngles[i]), go.transform);
            go.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, -float.Parse(appleAngles[i])));

            // This is true with probability GoldGua; for example, 0.2 makes about one apple in
            // five gold.
            if (InRange(0f, 1f, GameManager.player.GoldGua))
            {
                go.GetComponent<Image>().sprite = GameObjectResourcesConst_G._STAGE_GOLDAPPLE_sprite;
                go.tag = "GoldApple";
            }

            // Apples share allOtherKnifes with the fixed knives, so RecicleStage recycles both
            // together.
            KnifeHitControl_G.Instance.allOtherKnifes.Add(go);
        }

        TurnplateTurn_G.Instance.Turn(stage.turnplateTurnMode);

    }

    public void SetOtherPos(float angle, Transform other)
    {
        // Knives go first among the turnplate's children. Anything else goes just before the
        // turnplate's last child, which is the child RecicleStage hides.
        if (other.CompareTag("Knife"))
        {
            other.SetParent(currentTurnplate, true);
            other.SetAsFirstSibling();
        }
        else
        {
            other.SetParent(currentTurnplate);
            other.SetSiblingIndex(currentTurnplate.childCount - 2);
        }
        // The radius is half the turnplate height minus 134. With a 600-unit turnplate, angle 0
        // lands at (0, 166) and angle 90 at (166, 0).
        float radius = currentTurnplate.GetComponent<RectTransform>().rect.height / 2 - 134f;
        other.localPosition = new Vector3(radius * Mathf.Sin(Mathf.Deg2Rad * angle), radius * Mathf.Cos(Mathf.Deg2Rad * angle), 0);
        other.localScale = Vector3.one;
    }

    public void SetShootKnifePos(float angle, Transform other)
    {
        other.SetParent(currentTurnplate);
        // The point is worked out in turnplate space, 892 plus the knife's height below centre at
        // angle 0. SetParent keeps that world position when the knife moves to StagePanel_P.
        float yDistance = -892f - other.GetComponent<RectTransform>().rect.height;
        other.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(yDistance * Mathf.Sin(Mathf.Deg2Rad * angle), yDistance * Mathf.Cos(Mathf.Deg2Rad * angle), 0); 

        other.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform);
        other.localRotation = Quaternion.Euler(Vector3.zero);
        other.localScale = Vector3.one;
    }

    /// <summary>
    /// Same placement as SetShootKnifePos, but at a fixed 892 units that ignore the knife's height,
    /// and set through localPosition.
    /// </summary>
    public void ReViseShootKnifePos(float angle, Transform other)
    {
        other.SetParent(currentTurnplate);
        float yDistance = -892f;
        other.localPosition = new Vector3(yDistance * Mathf.Sin(Mathf.Deg2Rad * angle), yDistance * Mathf.Cos(Mathf.Deg2Rad * angle), 0);

        other.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform);
        other.localRotation = Quaternion.Euler(Vector3.zero);
        other.localScale = Vector3.one;
    }

    public void SetApplePos(float angle, Transform other)
    {
        other.SetParent(currentTurnplate);
        // For example, a 600-unit turnplate and a 100-unit apple give a radius of 300 + 50 - 18 -
        // 127 = 205.
        float radius = currentTurnplate.GetComponent<RectTransform>().rect.height / 2 + (other.GetComponent<RectTransform>().rect.height / 2) - 18f - 127f;
        other.localPosition = new Vector3(radius * Mathf.Sin(Mathf.Deg2Rad * angle), radius *  Mathf.Cos(Mathf.Deg2Rad * angle), 0);
        other.SetSiblingIndex(currentTurnplate.childCount - 2);
        other.localScale = Vector3.one;
    }

    /// <summary>
    /// Float Random.Range can return max, so InRange(0, 1, p) is true with probability p, always
    /// true for p above 1, and never true for p of 0 or less.
    /// </summary>
    public static bool InRange(float min, float max, float limit)
    {
        if (Random.Range(min, max) < limit)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Int Random.Range excludes max, so InRange(0, 100, 30) is true for rolls 0 to 29, a 30
    /// percent chance.
    /// </summary>
    public bool InRange(int min, int max, int limit)
    {
        if (Random.Range(min, max) < limit)
        {
            return true;
        }

        return false;
    }

    public void RecicleStage()
    {
        // 先回收除神奇面板以外的所有元素
        for (int i = 0; i < KnifeHitControl_G.Instance.allOtherKnifes.Count; ++i)
        {
            // Only active objects are recycled, but the lists are cleared either way.
            if (KnifeHitControl_G.Instance.allOtherKnifes[i].activeSelf)
            {
                ObjectPoolTool_G.Instance.RecycleKnife(KnifeHitControl_G.Instance.allOtherKnifes[i]);
            }
        }
        KnifeHitControl_G.Instance.allOtherKnifes.Clear();
        KnifeHitControl_G.Instance.allShootKnifes.Clear();

        for (int i = 0; i < KnifeHitControl_G.Instance.allAppleEffects.Count; ++i)
        {
            if (KnifeHitControl_G.Instance.allAppleEffects[i].activeSelf)
            {
                ObjectPoolTool_G.Instance.RecycleKnife(KnifeHitControl_G.Instance.allAppleEffects[i]);
            }
        }
        KnifeHitControl_G.Instance.allAppleEffects.Clear();

        // 然后回收神奇面板
        if (currentTurnplate.gameObject.activeSelf)
        {
            // The turnplate's last child is hidden before the turnplate goes back to the pool.
            currentTurnplate.GetChild(currentTurnplate.childCount - 1).gameObject.SetActive(false);
            ObjectPoolTool_G.Instance.RecycleKnife(currentTurnplate.gameObject);
        }
    }

    public void DeployStageHead(Transform stageHead)
    {
        // Every fifth stage is a boss stage. Example: stageIndex 7 gives section 2, so markers 0
        // and 1 get the current-stage sprite, markers 2 and 3 the normal one, and child 4 turns
        // white. stageIndex 10 hides markers 0 to 3 and tints child 4 with nextStage.bossColor.
        int stageSection = stageIndex % 5;
        if (stageSection == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                stageHead.GetChild(i).gameObject.SetActive(false);
            }
            stageHead.GetChild(4).GetComponent<Image>().color = nextStage.bossColor;
        }
        else
        {
            // The markers are shown again only after a boss stage has hidden them; stageHead needs
            // at least five children.
            if (!stageHead.GetChild(0).gameObject.activeSelf)
            {
                for (int i = 0; i < 4; i++)
                {
                    stageHead.GetChild(i).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < stageSection; i++)
            {
                stageHead.GetChild(i).GetComponent<Image>().sprite = GameObjectResourcesConst_G._CONTINUE_STAGEHEAD_CURRENTSTAGE_sprite;
            }
            for (int i = stageSection; i < 4; i++)
            {
                stageHead.GetChild(i).GetComponent<Image>().sprite = GameObjectResourcesConst_G._CONTINUE_STAGEHEAD_NORMALSTAGE_sprite;
            }
            stageHead.GetChild(4).GetComponent<Image>().color = Color.white;
        }
    }
}
