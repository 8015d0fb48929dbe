/*
 * Routes pointer input on the stage into per-mode delegates and runs a knife-throwing round.
 * OnEnable picks classic or slide handlers from gameMode, then invokes prepare, which resets score
 * and knife state and loads the first stage. Each shot fires currentKnife and spawns the next, so
 * after every shot currentKnife refers to a freshly spawned knife. On a cleared stage the victory
 * delegate recycles the stage, loads the next one and shows boss prompts. On a hit, the game-over
 * methods step through overState to offer a continue or end the run, while other panels read the
 * static Instance and set canShoot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class KnifeHitControl_G : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// The three pointer callbacks only forward to whichever delegates the current mode installed;
    /// a null delegate, as drag and up are in classic mode, makes the event a no-op.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (pointerDownAction != null)
        {
            pointerDownAction(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (pointerDragAction != null)
        {
            pointerDragAction(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (pointerUpAction != null)
        {
            pointerUpAction(eventData);
        }
    }

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static KnifeHitControl_G Instance;

    [HideInInspector]
    public GameMode gameMode = GameMode.ClassicMode;

    /// <summary>
    /// Filled by SetClassicMode or SetSlideKnifeMode; switching mode replaces all three together
    /// with victory and prepare.
    /// </summary>
    public UnityAction<PointerEventData> pointerDownAction;
    public UnityAction<PointerEventData> pointerDragAction;
    public UnityAction<PointerEventData> pointerUpAction;
    /// <summary>
    /// Invoked when a stage is cleared; in slide mode it chains ReviseShootKnife before
    /// ClassicVictory.
    /// </summary>
    public UnityAction victory;

    /// <summary>
    /// Built by the mode setter and invoked at the end of OnEnable, after the setter has replaced
    /// it.
    /// </summary>
    public UnityAction prepare;

    [HideInInspector]
    public float score = 0;
    [HideInInspector]
    public Transform currentKnife;
    [HideInInspector]
    public Transform currentRightKnife;
    [HideInInspector]
    public Transform currentLeftKnife;

    GameObject sliderLindeImage;

    [HideInInspector]
    public GameObject turnplateWhiteEffect;
    [HideInInspector]
    public Transform knifeWhiteEffect;

    //当前场景下所有非最后一柄的飞刀的列表
    public List<GameObject> allOtherKnifes;
    //当前场景下所有射击飞刀的列表
    public List<GameObject> allShootKnifes;
    //当前场景下所有飞刀的序号的列表
    public List<GameObject> allKnifeSigns;
    //当前场景下所有苹果特效的列表
    public List<GameObject> allAppleEffects;

    Transform knifeCountBG;

    //当前飞刀的序号
    public int currentKnifeIndex = 0;

    [HideInInspector]
    public OverState overState = OverState.Continue;

    [HideInInspector]
    public bool canShoot;

    /// <summary>
    /// True while the current press began above the turnplate centre, or after a victory or boss
    /// prompt; drag is ignored while it is true, and the next release clears it instead of
    /// shooting.
    /// </summary>
    bool onTurnplateUp;
    /// <summary>
    /// Looks up UI and turnplate references once, so UIManager_G.instance and
    /// LoadNextStage_G.Instance with its currentTurnplate must already exist. The white effects are
    /// the turnplate's last child and the first child of the stage panel's last child, so child
    /// order in those hierarchies matters.
    /// </summary>
    private void Awake()
    {
        Instance = this;

        allOtherKnifes = new List<GameObject>();
        allShootKnifes = new List<GameObject>();
        allKnifeSigns = new List<GameObject>();
        allAppleEffects = new List<GameObject>();

        knifeCountBG = UIManager_G.instance.GetWidget("StagePanel_P", "KnifesRemain_FW").transform;

        turnplateWhiteEffect = LoadNextStage_G.Instance.currentTurnplate.GetChild(LoadNextStage_G.Instance.currentTurnplate.childCount - 1).gameObject;

        knifeWhiteEffect = UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform.GetChild(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform.childCount - 1).GetChild(0);

        sliderLindeImage= UIManager_G.instance.GetWidget("StagePanel_P", "SliderLindeImage_FW");
    }
    /// <summary>
    /// gameMode is read on every enable, so a mode changed while disabled takes effect on the next
    /// enable; unlisted modes fall back to classic.
    /// </summary>
    private void OnEnable()
    {
        switch (gameMode)
        {
            case GameMode.ClassicMode:
                SetClassicMode();
                break;
            case GameMode.SlideKnifeMode:
                SetSlideKnifeMode();
                break;
            default:
                SetClassicMode();
                break;
        }
        prepare.Invoke();
    }
    /// <summary>
    /// Disabling hands the current stage's objects back through RecicleStage.
    /// </summary>
    private void OnDisable()
    {
        try
        {
            LoadNextStage_G.Instance.RecicleStage();
        }
        catch (System.Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// 设置经典模式
    /// </summary>
    public void SetClassicMode()
    {
        // Classic mode starts from the stage keyed "stage 1" with the slider line hidden; current
        // and next both point to it before the first load.
        prepare = () => {
            ClassicStartPrepare();
            sliderLindeImage.SetActive(false);
            LoadNextStage_G.Instance.currentStage = GameController_G.Instance.allStages["stage 1"];
            LoadNextStage_G.Instance.nextStage = GameController_G.Instance.allStages["stage 1"];
            TurnplateTurn_G.Instance.isStopped = false;
            LoadNextStage_G.Instance.LoadStage(LoadNextStage_G.Instance.currentStage);
        };

        // Classic mode shoots on press: the current knife is fired and a fresh one spawned at
        // once, so the next press has a knife ready.
        pointerDownAction = (PointerEventData eventData) =>
        {
            if (canShoot)
            {
                currentKnife.GetComponent<KnifeController_G>().OnShoot();
                currentKnife = CreateKnife().transform;
            }

        };

        // Drag and release do nothing in classic mode.
        pointerDragAction = null;
        pointerUpAction = null;
        victory = ClassicVictory;
    }
    /// <summary>
    /// 设置滑动飞刀模式
    /// </summary>
    public void SetSlideKnifeMode()
    {
        prepare = () =>
       {
           ClassicStartPrepare();
           sliderLindeImage.SetActive(true);
           // Slide mode uses its own stage line starting at "stage 1_B" and shows the slider line.
           LoadNextStage_G.Instance.currentStage = GameController_G.Instance.allStages["stage 1_B"];
           LoadNextStage_G.Instance.nextStage = GameController_G.Instance.allStages["stage 1_B"];
           TurnplateTurn_G.Instance.isStopped = false;
           LoadNextStage_G.Instance.LoadStage(LoadNextStage_G.Instance.currentStage);
       };
        // On press, the knife is put into slide state, then aimed around the turnplate centre
        // toward the touch unless the touch lies above the centre.
        pointerDownAction = (PointerEventData eventData) =>
         {
             if (!canShoot)
             {
                 return;
             }
             currentKnife.GetComponent<KnifeController_G>().SlideShoot();
             // Screen-space unit vector from the turnplate centre to the touch; a touch straight
             // below gives (0, -1).
             Vector2 pos = (eventData.position - (Vector2)Camera.main.WorldToScreenPoint(LoadNextStage_G.Instance.currentTurnplate.position)).normalized;
             // A press above the centre only marks onTurnplateUp, which makes drag ignore this
             // press and makes release cancel the shot.
             if (pos.y > 0)
             {
                 onTurnplateUp = true;
                 return;
             }
             // Clamps the aim to at most 20 degrees either side of straight down: sin 20° ≈ 0.342,
             // so a touch at 45° down-left, (-0.707, -0.707), becomes (-0.342, -0.940).
             if (pos.x <= -Mathf.Sin(20f * Mathf.Deg2Rad))
             {
                 pos = new Vector2(-Mathf.Sin(20f * Mathf.Deg2Rad), -Mathf.Cos(20f * Mathf.Deg2Rad));
             }
             else if (pos.x >= Mathf.Sin(20f * Mathf.Deg2Rad))
             {
                 pos = new Vector2(Mathf.Sin(20f * Mathf.Deg2Rad), -Mathf.Cos(20f * Mathf.Deg2Rad));
             }
             // Vector2.Angle is unsigned (0 to 180), so the sign is restored from x: the clamped
             // example above gives 20, negated to -20 because x is negative.
             float angle = Vector2.Angle(Vector2.down, pos);
             if(pos.x < 0)
             {
                 angle = -angle;
             }
             currentKnife.RotateAround(LoadNextStage_G.Instance.currentTurnplate.position, Vector3.forward, angle);
             onTurnplateUp = false;
         };
        // Drag re-aims by the difference between the knife's current screen direction and the
        // clamped touch direction, so successive drag events follow the finger instead of rotating
        // from straight down each time.
        pointerDragAction = (PointerEventData eventData) =>
        {
            if (onTurnplateUp||!canShoot)
            {
                return;
            }
            Vector2 pos = (eventData.position - (Vector2)Camera.main.WorldToScreenPoint(LoadNextStage_G.Instance.currentTurnplate.position)).normalized;
            // Drag points above the centre are ignored, leaving the knife where it was.
            if (pos.y > 0)
            {
                return;
            }
            if(pos.x <= -Mathf.Sin(20f*Mathf.Deg2Rad))
            {
                pos = new Vector2(-Mathf.Sin(20f * Mathf.Deg2Rad), -Mathf.Cos(20f * Mathf.Deg2Rad));
            }
            else if(pos.x >= Mathf.Sin(20f * Mathf.Deg2Rad))
            {
                pos = new Vector2(Mathf.Sin(20f * Mathf.Deg2Rad), -Mathf.Cos(20f * Mathf.Deg2Rad));
            }
            // Knife direction is measured in screen space like pos, so the two vectors can be
            // compared directly.
            Vector2 knifeDirection = (Vector2)(Camera.main.WorldToScreenPoint(currentKnife.position) - Camera.main.WorldToScreenPoint(LoadNextStage_G.Instance.currentTurnplate.position)).normalized;
            float angle = Vector2.Angle(knifeDirection, pos);
            
            // The sign comes from comparing x components: a knife at (0, -1) and a target of
            // (-0.342, -0.940) give 20°, negated because -0.342 < 0.
            if(pos.x < knifeDirection.x)
            {
                angle = -angle;
            }
            currentKnife.RotateAround(LoadNextStage_G.Instance.currentTurnplate.position, Vector3.forward, angle);
          };
        // Release fires the aimed knife and spawns the next, unless the press began above the
        // centre, in which case it only clears that flag.
        pointerUpAction = (PointerEventData eventData) =>
         {
             if (onTurnplateUp)
             {
                 onTurnplateUp = false;
                 return;
             }
             if(!canShoot)
             {
                 return;
             }
             currentKnife.GetComponent<KnifeController_G>().OnShoot();
             currentKnife = CreateKnife().transform;
         };
        // Delegates run in the order added: ReviseShootKnife acts on the knife still held, then
        // ClassicVictory loads the next stage and spawns a new knife.
        victory = ReviseShootKnife;
        victory += ClassicVictory;
    }

    /// <summary>
    /// Passes the held knife to ReViseShootKnifePos with 0, and sets onTurnplateUp so a drag still
    /// in progress cannot move it and its release does not shoot.
    /// </summary>
    public void ReviseShootKnife()
    {
        LoadNextStage_G.Instance.ReViseShootKnifePos(0, currentKnife);
        onTurnplateUp = true;
    }

    /// <summary>
    /// Both overloads record each spawned shoot knife in allOtherKnifes.
    /// </summary>
    public GameObject CreateKnife()
    {
        GameObject knife = ObjectPoolTool_G.Instance.SpawnShootKnife();
        allOtherKnifes.Add(knife);
        return knife;
    }

    public GameObject CreateKnife(float angle)
    {
        GameObject knife = ObjectPoolTool_G.Instance.SpawnShootKnife(angle);
        allOtherKnifes.Add(knife);
        return knife;
    }

    /// <summary>
    /// 创建左飞刀
    /// </summary>
    /// <returns></returns>
    public GameObject CreateLeftKnife()
    {
        // The left and right variants differ only in the spawn angle passed to the pool: +12 for
        // left and -12 for right.
        return CreateKnife(12f);
    }

    /// <summary>
    /// 创建右飞刀
    /// </summary>
    /// <returns></returns>
    public GameObject CreateRightKnife()
    {
        return CreateKnife(-12f);
    }

    /// <summary>
    /// Resets per-run state for both modes: shooting enabled, overState seeded, knife index 0,
    /// DoubleHitControl_G.doubleHitCounts 1, score and its label 0, and the grade hidden. A new
    /// turnplate is spawned only when the current one is inactive.
    /// </summary>
    public void ClassicStartPrepare()
    {
        canShoot = true;

        overState = GameSettingConst_G._CLASSICSTAGE_STARTSTATE_overState;

        currentKnifeIndex = 0;
        DoubleHitControl_G.doubleHitCounts = 1;
        score = 0;
        UIManager_G.instance.GetWidget("StagePanel_P", "Score_FW").GetComponent<Text>().text = "0";
        UIManager_G.instance.GetWidget("StagePanel_P", "GradeBG_FW").SetActive(false);

        if(!LoadNextStage_G.Instance.currentTurnplate.gameObject.activeSelf)
        {
            LoadNextStage_G.Instance.currentTurnplate = ObjectPoolTool_G.Instance.SpawnTurnplate().transform;
        }

        // The first knife is spawned here, before prepare calls LoadStage, so currentKnife is
        // already set when the stage loads.
        currentKnife = CreateKnife().transform;

        LoadNextStage_G.Instance.stageIndex = 1;
    }

    /// <summary>
    /// 更换下一个场景
    /// </summary>
    public void ClassicVictory()
    {
        // The cleared stage is recycled before a new turnplate is spawned, and currentStage is not
        // advanced yet because the boss check below still reads the cleared stage.
        LoadNextStage_G.Instance.RecicleStage();

        // For a boss stage, the part of its name before the first '_' is the key of the stage to
        // unlock; a name "stage 1_B" would look up "stage 1". The first unlock queues it for the
        // restart panel's popup and unlocks its boss knife.
        if(LoadNextStage_G.Instance.currentStage.isBoss)
        {
            StageInfo_G stageInfo = GameController_G.Instance.allStages[LoadNextStage_G.Instance.currentStage.stageName.Split('_')[0]];
            if (!stageInfo.UnLock)
            {
                RestartPanelButtonEventController_G.allUnLockStage.Add(stageInfo);
                GameController_G.Instance.allKnifes[stageInfo.bossKnifeName].UnLock = true;
                stageInfo.UnLock = true;
            }
            // Stopping the turnplate and setting onTurnplateUp pause play while the defeat panel
            // shows.
            TurnplateTurn_G.Instance.isStopped = true;
            UIManager_G.instance.GetWidget("BossDefeatedPanel_P", "BossDefeatedPanel_P").SetActive(true);
            onTurnplateUp = true;
            AudioManager_G.Instace.PlayClip("boss clear");
        }//Boss通关提示
        LoadNextStage_G.Instance.currentTurnplate = ObjectPoolTool_G.Instance.SpawnTurnplate().transform;
        LoadNextStage_G.Instance.currentTurnplate.SetAsFirstSibling();
        // nextStage is derived from the cleared stage, loaded, and only then copied to
        // currentStage; stageIndex starts at 1, so after two clears it is 3.
        LoadNextStage_G.Instance.nextStage = LoadNextStage_G.Instance.GetNextStage(LoadNextStage_G.Instance.currentStage);
        LoadNextStage_G.Instance.stageIndex++;
        LoadNextStage_G.Instance.LoadStage(LoadNextStage_G.Instance.nextStage);
        LoadNextStage_G.Instance.currentStage = LoadNextStage_G.Instance.nextStage;
        currentKnife = CreateKnife().transform;
        // Entering a boss stage also stops the turnplate and shows its intro panel; canShoot is
        // still re-enabled below.
        if(LoadNextStage_G.Instance.nextStage.isBoss)
        {
            TurnplateTurn_G.Instance.isStopped = true;
            UIManager_G.instance.GetWidget("IsBoosPanel_P", "IsBoosPanel_P").SetActive(true);
            AudioManager_G.Instace.PlayClip("boss start");
            onTurnplateUp = true;
        }//Boss场景进入提示
        canShoot = true;
    }

    /// <summary>
    /// 判断护盾是否足够得一次
    /// </summary>
    /// <returns>护盾是否足够</returns>
    public bool Shield()
    {
        // Sets overState for the hit being resolved: above stage 3 a continue can still be
        // offered, otherwise GameOver1 later resolves to GameOver. If the player's shield value
        // passes InRange(0, 1, …), the skill panel opens after ShieldEnter's delay with "SECOND
        // CHANCE" and true is returned.
        if(LoadNextStage_G.Instance.stageIndex > 3)
        {
            overState = OverState.Continue;
        }
        else
        {
            overState = OverState.GameOver1;
        }
        if (LoadNextStage_G.InRange(0, 1, GameManager.player.Shield))
        {
            UIManager_G.instance.GetWidget("SkillTouchPanel_P", "SkillTouchPanel_P").transform.GetChild(0).GetComponent<Text>().text = "SECOND CHANCE";
            StartCoroutine(ShieldEnter());
            return true;
        }
        return false;
    }
    /// <summary>
    /// 经典模式结束
    /// </summary>
    public void ClassicGameOver()
    {
        // Several branches change overState and call this method again, so one call can pass
        // through two states. Example: GameOver1 at stage 2 becomes GameOver, and the inner call
        // saves records and shows the restart panel; at stage 5 it becomes Continue, and the inner
        // call shows the continue panel and leaves GameOver for the next call.
        switch (overState)
        {
            case OverState.Continue:
                //游戏仍可以继续
                overState = OverState.GameOver;
                // The state is already GameOver, so the next call after this offer ends the run.
                FireBaseCoreParameter.LogEvent(FireBaseEvents.DeadInfo2, ParameterName.ClassicalMode, LoadNextStage_G.Instance.currentStage.stageName, (allKnifeSigns.Count - currentKnifeIndex), LoadNextStage_G.Instance.currentOtherMode.name);
                UIManager_G.instance.GetWidget("ContinuePanel_P", "ContinuePanel_P").SetActive(true);
                break;
            case OverState.ReContinue:
                //尝试重新开始
                overState = OverState.GameOver;
                // When the continue resource passes InRange, isContinue tells
                // SkillTouchPanelController_G to reopen the continue panel after its delay.
                // Otherwise the recursive call runs the GameOver branch and the event is then
                // logged.
                if (LoadNextStage_G.InRange(0, 1, GameManager.player.GameContinue))
                {
                    SkillTouchPanelController_G.isContinue = true;
                    UIManager_G.instance.GetWidget("SkillTouchPanel_P", "SkillTouchPanel_P").transform.GetChild(0).GetComponent<Text>().text = "EXTRA CONTINUE";
                    UIManager_G.instance.GetWidget("SkillTouchPanel_P", "SkillTouchPanel_P").gameObject.SetActive(true);
                    break;
                }
                else
                {
                    ClassicGameOver();
                    FireBaseCoreParameter.LogEvent(FireBaseEvents.DeadInfo2, ParameterName.ClassicalMode, LoadNextStage_G.Instance.currentStage.stageName, (allKnifeSigns.Count - currentKnifeIndex), LoadNextStage_G.Instance.currentOtherMode.name);
                    break;
                }
            case OverState.GameOver:
                //游戏彻底结束
                GameManager.player.MaxScore_Classic = GameManager.player.MaxScore_Classic <= score ? (int)score : GameManager.player.MaxScore_Classic;
                GameManager.player.MaxStage_Classic = GameManager.player.MaxStage_Classic <= LoadNextStage_G.Instance.stageIndex ? LoadNextStage_G.Instance.stageIndex : GameManager.player.MaxStage_Classic;

                LoadNextStage_G.Instance.RecicleStage();
                UIManager_G.instance.GetWidget("RestartPanel_P", "RestartPanel_P").SetActive(true);
                UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").SetActive(false);
                FireBaseCoreParameter.LogEvent(FireBaseEvents.DeadInfo2, ParameterName.ClassicalMode, LoadNextStage_G.Instance.currentStage.stageName, (allKnifeSigns.Count - currentKnifeIndex), LoadNextStage_G.Instance.currentOtherMode.name);
                ADController_G.instance.Dead();
                break;
            case OverState.GameOver1:
                //护盾检测是否成功抵挡本次伤害
                if (LoadNextStage_G.Instance.stageIndex > 3)
                {
                    overState = OverState.Continue;
                }
                else
                {
                    overState = OverState.GameOver;
                }
                ClassicGameOver();
                break;
            default:
                break;
        }
    }
    

    /// <summary>
    /// The same state machine as ClassicGameOver, but it logs under the slide parameter and updates
    /// MaxScore and MaxStage instead of the classic records.
    /// </summary>
    public void SlideGameOver()
    {
        switch (overState)
        {
            case OverState.Continue:
                //游戏仍可以继续
                overState = OverState.GameOver;
                FireBaseCoreParameter.LogEvent(FireBaseEvents.DeadInfo2, ParameterName.SlidMode, LoadNextStage_G.Instance.currentStage.stageName, (allKnifeSigns.Count - currentKnifeIndex), LoadNextStage_G.Instance.currentOtherMode.name);
                UIManager_G.instance.GetWidget("ContinuePanel_P", "ContinuePanel_P").SetActive(true);
                break;
            case OverState.ReContinue:
                //尝试重新开始
                overState = OverState.GameOver;
                if (LoadNextStage_G.InRange(0, 1, GameManager.player.GameContinue))
                {
                    SkillTouchPanelController_G.isContinue = true;
                    UIManager_G.instance.GetWidget("SkillTouchPanel_P", "SkillTouchPanel_P").transform.GetChild(0).GetComponent<Text>().text = "EXTRA CONTINUE";
                    UIManager_G.instance.GetWidget("SkillTouchPanel_P", "SkillTouchPanel_P").gameObject.SetActive(true);
                    break;
                }
                else
                {
                    SlideGameOver();
                    FireBaseCoreParameter.LogEvent(FireBaseEvents.DeadInfo2, ParameterName.SlidMode, LoadNextStage_G.Instance.currentStage.stageName, (allKnifeSigns.Count - currentKnifeIndex), LoadNextStage_G.Instance.currentOtherMode.name);
                    break;
                }
            case OverState.GameOver:
                //游戏彻底结束
                GameManager.player.MaxScore = GameManager.player.MaxScore <= score ? (int)score : GameManager.player.MaxScore;
                GameManager.player.MaxStage = GameManager.player.MaxStage <= LoadNextStage_G.Instance.stageIndex ? LoadNextStage_G.Instance.stageIndex : GameManager.player.MaxStage;

                LoadNextStage_G.Instance.RecicleStage();
                UIManager_G.instance.GetWidget("RestartPanel_P", "RestartPanel_P").SetActive(true);
                UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").SetActive(false);
                FireBaseCoreParameter.LogEvent(FireBaseEvents.DeadInfo2, ParameterName.SlidMode, LoadNextStage_G.Instance.currentStage.stageName, (allKnifeSigns.Count - currentKnifeIndex), LoadNextStage_G.Instance.currentOtherMode.name);
                ADController_G.instance.Dead();
                break;
            case OverState.GameOver1:
                //护盾检测是否成功抵挡本次伤害
                if (LoadNextStage_G.Instance.stageIndex > 3)
                {
                    overState = OverState.Continue;
                }
                else
                {
                    overState = OverState.GameOver;
                }
                SlideGameOver();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 改变当前场景飞刀数
    /// </summary>
    /// <param name="count">飞刀数</param>
    public void AlterKnifeSign(int count)
    {
        // A positive count removes that many signs from the front of allKnifeSigns back to the
        // pool. A negative count spawns -count signs under knifeCountBG, each placed first among
        // its siblings. Zero only recolours. Removal needs count ≤ allKnifeSigns.Count.
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                ObjectPoolTool_G.Instance.RecycleKnife(allKnifeSigns[0]);
                allKnifeSigns.RemoveAt(0);
            }
        }
        else
        {
            for (int i = 0; i > count; i--)
            {
                GameObject go = ObjectPoolTool_G.Instance.SpawnKnifeSign(knifeCountBG);
                go.transform.SetAsFirstSibling();
                allKnifeSigns.Add(go);
            }
        }
        // Colours each sign by its list index: index 0 gets the start colour, 11 the last colour
        // and 5 about 45% of the way. Color.Lerp clamps, so indices above 11 stay at the last
        // colour.
        for (int i = 0; i < allKnifeSigns.Count; i++)
        {
            allKnifeSigns[i].GetComponent<Image>().color = Color.Lerp(GameSettingConst_G._STAGE_HPSTARTCOLOR_color,GameSettingConst_G._STAGE_HPLASTCOLOR_color ,i / 11f);
        }
    }


    /// <summary>
    /// Holds the skill panel back 0.6 s so it opens after the hit instead of at once.
    /// </summary>
    IEnumerator ShieldEnter()
    {
        yield return new WaitForSeconds(0.6f);
        UIManager_G.instance.GetWidget("SkillTouchPanel_P", "SkillTouchPanel_P").SetActive(true);
        StopCoroutine(ShieldEnter());
    }
}
