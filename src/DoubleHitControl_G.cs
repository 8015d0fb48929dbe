/*
 * Tracks a hit combo from hit timestamps and shows its grade badge on the stage panel. OnEnable
 * picks GetClassicHit or GetSlideHit by game mode, and the static GetHit forwards to that choice,
 * so GetHit needs an enabled instance to have chosen a handler first. Each hit compares its time
 * with the previous one and grows or resets doubleHitCounts. The count is mapped to a HitGrade,
 * and from two hits upward the count is shown beside the grade sprite. All state is static and
 * shared, and GetCurrentPercent turns the current grade into a score multiplier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 窗口函数，关卡面板，分数评级控制
/// </summary>
public class DoubleHitControl_G : MonoBehaviour
{

    /// <summary>
    /// After each hit this holds only the latest hit time: the new time is enqueued, and when an
    /// earlier one exists it is dequeued for the comparison.
    /// </summary>
    private static Queue<float> doubleHitQue;
    /// <summary>
    /// Combo length; a gap that is too long resets it to 1 rather than 0, and a value of 1 keeps
    /// the badge hidden.
    /// </summary>
    public static int doubleHitCounts = 1;
    public static HitGrade hitGrade;
    private static Transform gradeImage;
    static RectTransform hitCounts;
    static RectTransform hitsLabel;
    static Transform grade;
    /// <summary>
    /// Starts at SSS so the first combo, which grades D, differs from it and loads the grade sprite
    /// and layout.
    /// </summary>
    private static HitGrade lastGrade=HitGrade.SSS;
    private static UnityAction<float> getHit;
    /// <summary>
    /// 窗口函数的Awake
    /// </summary>
    void Awake()
    {
        doubleHitQue = new Queue<float>();
        gradeImage = UIManager_G.instance.GetWidget("StagePanel_P", "GradeBG_FW").transform;
        hitCounts = gradeImage.GetChild(1).GetComponent<RectTransform>();
        hitsLabel = gradeImage.GetChild(0).GetComponent<RectTransform>();
        grade = gradeImage.GetChild(2);
    }
    private void OnEnable()
    {
        switch (KnifeHitControl_G.Instance.gameMode)
        {
            case GameMode.ClassicMode:
                SetClassicMode();
                break;
            case GameMode.SlideKnifeMode:
                SetSlideMode();
                break;
            default:
                break;
        }
    }
    public void SetClassicMode()
    {
        getHit = GetClassicHit;
    }
    public void SetSlideMode()
    {
        getHit = GetSlideHit;
    }
    /// <summary>
    /// 记录一次命中，按当前模式处理
    /// </summary>
    /// <param name="time"></param>
    public static void GetHit(float time)
    {
        getHit(time);
    }
    /// <summary>
    /// 飞刀模式的分数等级判断函数
    /// </summary>
    /// <param name="time"></param>
    public static void GetClassicHit(float time)
    {
        doubleHitQue.Enqueue(time);
        if (doubleHitQue.Count > 1)
        {
            // A hit within the interval of the previous one extends the combo; e.g. with an
            // interval of 0.5, hits at 1.0 and 1.3 raise the count, while hits at 1.0 and 1.8
            // reset it to 1.
            if (time - doubleHitQue.Dequeue() <= GameSettingConst_G._CLASSICSTAGE_DOUBLEHITINTERVAL_time)
            {
                doubleHitCounts += 1;
            }
            else
            {
                doubleHitCounts = 1;
            }
        }
        DeployClassicGradeByHitCounts();
        if (doubleHitCounts >= 2)
        {
            HideGrade.timer = 0;
            hitCounts.gameObject.SetActive(false);
            hitCounts.GetComponent<Text>().text = doubleHitCounts.ToString();
            // Sprite and layout are redone only when the grade changes; gradeImage is switched off
            // here and back on below, so its components run OnDisable and OnEnable again.
            if (lastGrade != hitGrade)
            {
                gradeImage.gameObject.SetActive(false);
                lastGrade = hitGrade;
                // Falls back to the A sprite when the grade has no sprite assigned.
                grade.GetComponent<Image>().sprite = GameObjectResourcesConst_G.allGradeImage[hitGrade] != null? GameObjectResourcesConst_G.allGradeImage[hitGrade] : GameObjectResourcesConst_G.allGradeImage[HitGrade.A];
                // Places the count to the right of the grade sprite at 50 + sprite width + 28,
                // plus the pivot share of its own width; e.g. a sprite 100 wide and a count 80
                // wide with pivot 0.5 give 50 + 100 + 28 + 40 = 218.
                hitCounts.anchoredPosition3D = new Vector3(50f + grade.transform.GetComponent<Image>().sprite.rect.width + 28f + hitCounts.sizeDelta.x * hitCounts.pivot.x, hitCounts.anchoredPosition3D.y, hitCounts.anchoredPosition3D.z);
                // The label follows the full count width plus a gap of 16; with the numbers above
                // and a label 60 wide at pivot 0.5 this is 50 + 100 + 28 + 80 + 16 + 30 = 304.
                hitsLabel.anchoredPosition3D = new Vector3(50f + grade.transform.GetComponent<Image>().sprite.rect.width + 28f + hitCounts.sizeDelta.x + 16f + hitsLabel.sizeDelta.x * hitsLabel.pivot.x, hitsLabel.anchoredPosition3D.y, hitsLabel.anchoredPosition3D.z);
            }
            hitCounts.gameObject.SetActive(true);
            if (!gradeImage.gameObject.activeSelf)
            {
                gradeImage.gameObject.SetActive(true);
            }
        }
        else
        {
            // A combo of one hides the whole badge.
            gradeImage.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 滑行飞刀模式的分数等级判断函数
    /// </summary>
    /// <param name="time"></param>
    public static void GetSlideHit(float time)
    {
        doubleHitQue.Enqueue(time);
        if (doubleHitQue.Count > 1)
        {
            if (time - doubleHitQue.Dequeue() <= GameSettingConst_G._SLIDESTAGE_DOUBLEHITINTERVAL_time)
            {
                doubleHitCounts += 1;
            }
            else
            {
                doubleHitCounts = 1;
            }
        }
        // Slide mode differs only in its interval constant; grading uses the same thresholds as
        // classic mode.
        DeployClassicGradeByHitCounts();
        if (doubleHitCounts >= 2)
        {
            HideGrade.timer = 0;
            hitCounts.gameObject.SetActive(false);
            hitCounts.GetComponent<Text>().text = doubleHitCounts.ToString();
            if (lastGrade != hitGrade)
            {
                gradeImage.gameObject.SetActive(false);
                lastGrade = hitGrade;
                grade.GetComponent<Image>().sprite = GameObjectResourcesConst_G.allGradeImage[hitGrade] != null ? GameObjectResourcesConst_G.allGradeImage[hitGrade] : GameObjectResourcesConst_G.allGradeImage[HitGrade.A];
                hitCounts.anchoredPosition3D = new Vector3(50f + grade.transform.GetComponent<Image>().sprite.rect.width + 28f + hitCounts.sizeDelta.x * hitCounts.pivot.x, hitCounts.anchoredPosition3D.y, hitCounts.anchoredPosition3D.z);
                hitsLabel.anchoredPosition3D = new Vector3(50f + grade.transform.GetComponent<Image>().sprite.rect.width + 28f + hitCounts.sizeDelta.x + 16f + hitsLabel.sizeDelta.x * hitsLabel.pivot.x, hitsLabel.anchoredPosition3D.y, hitsLabel.anchoredPosition3D.z);
            }
            hitCounts.gameObject.SetActive(true);
            if (!gradeImage.gameObject.activeSelf)
            {
                gradeImage.gameObject.SetActive(true);
            }
        }
        else
        {
            gradeImage.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 返回分数加倍比率
    /// </summary>
    /// <returns></returns>
    public static float GetCurrentPercent()
    {
        // Each grade step adds 0.2 to the multiplier, from 1 at D to 2.2 at SSS; any other value
        // gets 1.
        switch (hitGrade)
        {
            case HitGrade.D:
                return 1f;
            case HitGrade.C:
                return 1.2f;
            case HitGrade.B:
                return 1.4f;
            case HitGrade.A:
                return 1.6f;
            case HitGrade.S:
                return 1.8f;
            case HitGrade.SS:
                return 2f;
            case HitGrade.SSS:
                return 2.2f;
            default:
                return 1f;
        }
    }
    /// <summary>
    /// 飞刀模式的评级判断函数
    /// </summary>
    public static void DeployClassicGradeByHitCounts()
    {
        // After the first five hits the grade rises every four hits: 1–5 D, 6–9 C, 10–13 B, 14–17
        // A, 18–21 S, 22–25 SS, 26 and up SSS; e.g. a 7-hit combo is C, worth 1.2.
        if (doubleHitCounts <= 5)
        {
            hitGrade = HitGrade.D;
        }
        else if (doubleHitCounts <= 9)
        {
            hitGrade = HitGrade.C;
        }
        else if (doubleHitCounts <= 13)
        {
            hitGrade = HitGrade.B;
        }
        else if (doubleHitCounts <= 17)
        {
            hitGrade = HitGrade.A;
        }
        else if (doubleHitCounts <= 21)
        {
            hitGrade = HitGrade.S;
        }
        else if (doubleHitCounts <= 25)
        {
            hitGrade = HitGrade.SS;
        }
        else
        {
            hitGrade = HitGrade.SSS;
        }
    }
}
