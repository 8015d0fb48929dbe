/*
 * Controls one knife in a UI-based knife-throwing stage. On enable it binds mode-specific shoot,
 * collision and game-over delegates, then slides into its ready spot while fading in. A shot sends
 * it toward the current turnplate, and the trigger handler then takes one of three paths: it
 * collects a pumpkin, it drops the knife and flags game over when it meets another knife, or it
 * sticks the knife to the turnplate and updates the score, the remaining-knife icons and the
 * victory check. The static isOver and isVictory flags are shared by all knives and are consumed
 * in OnBecameInvisible.
 */
#pragma warning disable CS0618

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class KnifeController_G : MonoBehaviour
{
    /// <summary>
    /// 刚体组件
    /// </summary>
    private Rigidbody2D rigidby;
    /// <summary>
    /// collider(也可以是其他三维collider)
    /// </summary>
    private Collider2D collidr;
    /// <summary>
    /// 刀的rect
    /// （使用的都是UI层的）
    /// </summary>
    private RectTransform rect;
    private Image image;


    /// <summary>
    /// 隐藏的储存初始位置
    /// </summary>
    [HideInInspector]
    public Vector3 originalPos;
    /// <summary>
    /// 发射的回调函数
    /// </summary>
    public UnityAction onShoot;
    /// <summary>
    /// 碰撞事件
    /// </summary>
    public UnityAction<Collider2D> onTriggerEnter;
    /// <summary>
    /// 游戏结束事件
    /// </summary>
    public static UnityAction gameOver;
    /// <summary>
    /// Set by the first knife that hits another knife, and cleared in OnBecameInvisible right after
    /// gameOver runs, so game over is handled once.
    /// </summary>
    public static bool isOver;
    /// <summary>
    /// Set when the final required knife sticks; the victory callback then waits in
    /// OnBecameInvisible until at most one shot knife remains listed.
    /// </summary>
    public static bool isVictory;

    /// <summary>
    /// 隐藏的表示该刀状态：
    /// isOther：表示它撞击的如果是准星或是buff则为false，准星有相
    /// 当于真正的准星（会插在轮盘上）。
    /// 若为other则会掉落
    /// </summary>
    [HideInInspector]
    public bool isOther;
    /// <summary>
    /// 该刀状态是否在蓄力
    /// </summary>
    public bool isPrepare;



    /// <summary>
    /// Caches the components on this GameObject; every other method uses these fields without null
    /// checks.
    /// </summary>
    private void Awake()
    {
        rigidby = GetComponent<Rigidbody2D>();
        collidr = GetComponent<Collider2D>();
        rect = GetComponent<RectTransform>();
        image = GetComponent<Image>();
    }

    private void OnEnable()
    {
        // Any gameMode other than these two leaves the delegates and isPrepare exactly as they
        // were.
        switch (KnifeHitControl_G.Instance.gameMode)
        {
            case GameMode.ClassicMode:
                SetClassicMode();
                break;
            case GameMode.SlideKnifeMode:
                SetSlideMode();
                break;
        } 

        // Alpha 0.01 makes the knife nearly invisible at spawn, and Update fades it to white while
        // isPrepare is true.
        image.color = new Color(1, 1, 1, 0.01f);
    }




    private void Update()
    {
        if(isPrepare)
        {
            // The target is originalPos moved up by the rect height along transform.up, and only y
            // is compared. Example: originalPos y -600, height 200 and an upright knife give
            // target y -400, so the knife snaps once it is within 0.05 of that.
            if (Mathf.Abs(rect.anchoredPosition3D.y -
                        (originalPos + transform.up * rect.rect.height).y) <= 0.05f)
            {
                isPrepare = false;
                image.color = Color.white;
                rect.anchoredPosition3D = originalPos + transform.up * rect.rect.height;
            }
            else
            {
                // Vector3.Lerp clamps t, so at 60 fps (t≈0.5) the remaining gap roughly halves
                // each frame, and at frame times of 1/30 s or more the knife jumps straight to the
                // target.
                rect.anchoredPosition3D = Vector3.Lerp(rect.anchoredPosition3D, 
                                          originalPos + transform.up * rect.rect.height,
                                          Time.deltaTime * 30f);
                image.color = Color.Lerp(image.color, Color.white, Time.deltaTime * 10f);
            }
        }
    }



    /// <summary>
    /// Unity calls this when the knife's renderer is no longer seen by any camera, typically after
    /// a fall or a fly-off.
    /// </summary>
    private void OnBecameInvisible()
    {
        if (!gameObject.activeSelf )
            return;

        #region 1 游戏结束
        if (isOver)
        {
            // gameOver is the static delegate last bound by SetClassicMode or SetSlideMode; the
            // waiting currentKnife is recycled along with this one.
            gameOver();
            isOver = false;
            ObjectPoolTool_G.Instance.RecycleKnife(KnifeHitControl_G.Instance.currentKnife.gameObject);

        }

        #endregion

        #region 2 Victory

        // This knife is removed from allShootKnifes only afterwards, so a count of 1 or less means
        // it is the last one listed.
        if (KnifeHitControl_G.Instance.allShootKnifes.Count <= 1 && isVictory)
        {
            KnifeHitControl_G.Instance.victory();
            isVictory = false;
        }
        #endregion
        ObjectPoolTool_G.Instance.RecycleKnife(gameObject);
        KnifeHitControl_G.Instance.allShootKnifes.Remove(gameObject);
    }



    /// <summary>
    /// 鼠标点击左键时调用，发射该刀
    /// </summary>
    public void OnShoot()
    {
        // Invoking a null delegate throws NullReferenceException, so a mode must be bound in
        // OnEnable before the knife is shot.
        onShoot();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        onTriggerEnter(collision);
    }


    /// <summary>
    /// 绑定经典模式事件
    /// </summary>
    public void SetClassicMode()
    {
        // Setting isPrepare starts the slide-in in Update. The static gameOver is overwritten on
        // every enable, so the most recently enabled knife decides the handler for all knives.
        isPrepare = true;
        gameOver = KnifeHitControl_G.Instance.ClassicGameOver;
        onShoot = () => { ClassicShootKnife(); };
        onTriggerEnter = (Collider2D collision) => { ClassicCrashEvent(collision); };
    }

    /// <summary>
    /// 绑定滑屏事件
    /// </summary>
    public void SetSlideMode()
    {
        isPrepare = true;
        gameOver = KnifeHitControl_G.Instance.SlideGameOver;
        // Only the game-over handler differs from classic mode.
        onShoot = () => { ClassicShootKnife(); };
        onTriggerEnter = (Collider2D collision) => { ClassicCrashEvent(collision); };
    }



    /// <summary>
    /// 经典
    /// </summary>
    public void ClassicShootKnife()
    {
        isPrepare = false;
        image.color = Color.white;
        // The "Knife" tag marks a flying knife, which lets it collect GoldApple and lets other
        // knives detect it as an obstacle.
        transform.tag = "Knife";
        // The velocity is the normalized direction to the turnplate centre times a fixed speed, so
        // flight speed does not depend on distance.
        rigidby.velocity = (LoadNextStage_G.Instance.currentTurnplate.position - transform.position).normalized * GameSettingConst_G._STAGE_KNIFESHOOT_speed;
        AudioManager_G.Instace.PlayClip("knifefly");

    }

    /// <summary>
    /// 滑动
    /// </summary>
    public void SlideShoot()
    {
        // Jumps straight to the ready position and full colour, skipping the lerp in Update.
        isPrepare = false;
        image.color = Color.white;
        rect.anchoredPosition3D = originalPos + transform.up * rect.rect.height;
    }


    /// <summary>
    /// 经典符的碰撞
    /// </summary>
    /// <param name="collision"></param>
    public void ClassicCrashEvent(Collider2D collision)
    {
        #region 0 撞到普通南瓜或金色南瓜
        // An Apple is collected by any knife, but a GoldApple only by a knife tagged "Knife"; a
        // gold one adds 2 pumpkins and a plain one adds 1.
        if (collision.CompareTag("Apple")
            || (collision.CompareTag("GoldApple") && transform.CompareTag("Knife")))
        {
            if (collision.CompareTag("GoldApple"))
            {
                GameManager.player.GloadCount += 2;
                FireBaseCoreParameter.LogEvent( FireBaseEvents.PumpkinIncrease , ParameterName.pumpkin , 2 );
                ImpactEffectControl_G.instance.PlayAppleEffect(collision.transform.localPosition, true);
                AudioManager_G.Instace.PlayClip("golden pum");
            }
            else
            {
                GameManager.player.GloadCount++;
                FireBaseCoreParameter.LogEvent( FireBaseEvents.PumpkinIncrease , ParameterName.pumpkin , 1 );
                ImpactEffectControl_G.instance.PlayAppleEffect(collision.transform.localPosition, false);
                AudioManager_G.Instace.PlayClip("pum");
            }

            // Hiding the image and disabling the collider stops the same pumpkin from being
            // counted twice.
            collision.transform.GetComponent<Image>().enabled = false;
            collision.enabled = false;
            collision.transform.GetChild(0).gameObject.SetActive(true);

        }
        #endregion

        else if (transform.CompareTag("ShootKnife") || isOther || collision.CompareTag("ShootKnife"))
            return;
        #region 1 撞到其他刀
        else if (collision.CompareTag("Knife") || collision.CompareTag("Other"))
        {

            // This branch is reached only if neither collider is tagged ShootKnife, the knife is
            // not isOther, and it hit a Knife or an Other.
            StopAllCoroutines();
            KnifeHitControl_G.Instance.canShoot = false;
            AudioManager_G.Instace.PlayClip("knifedrop");
            if(GameManager.player.ShakeState == 1 )
            {
                Handheld.Vibrate();
            }
            // The white flash is placed half the knife's local y scale above its pivot.
            KnifeHitControl_G.Instance.knifeWhiteEffect.position = 
                    new Vector3(transform.position.x, 
                                transform.position.y + transform.localScale.y / 2,
                                transform.position.z);

            KnifeHitControl_G.Instance.knifeWhiteEffect.parent.gameObject.SetActive(true);
            // Hitting another knife resets the combo.
            DoubleHitControl_G.doubleHitCounts = 0;
            // The body becomes dynamic with its collider off, so it falls freely and triggers
            // nothing more.
            rigidby.bodyType = RigidbodyType2D.Dynamic;
            collidr.enabled = false;

            float speedx = Random.Range(-60.0f, 60.0f);

            rigidby.velocity = new Vector3( speedx, GameSettingConst_G._STAGE_KNIFEFALL_speed, 0 );
            rigidby.mass = GameSettingConst_G._STAGE_KNIFE_mass;

            // Torque magnitudes of 8 or less are replaced by ±3 while larger ones stay as they
            // are. Examples: 5 becomes 3, 0 becomes -3, and 12 stays 12.
            float torque = Random.Range(-GameSettingConst_G._STAGE_KNIFEFALL_torque, GameSettingConst_G._STAGE_KNIFEFALL_torque);
            if (Mathf.Abs(torque) <= 8.0f)
            {
                if (torque > 0) torque = 3.0f;
                else torque = -3.0f;
            }


            rigidby.AddTorque(torque, ForceMode2D.Impulse);
            // From now on, only the apple branch can run for this knife.
            isOther = true;

            // Only the first knife-on-knife hit goes on; later falling knives stop here.
            if (isOver)
                return;
            isOver = true;
            // In OverState.Second, a Shield() call that returns true keeps the turnplate spinning.
            if (KnifeHitControl_G.Instance.overState == OverState.Second && KnifeHitControl_G.Instance.Shield())
                return;



            TurnplateTurn_G.Instance.isStopped = true;

        }
        #endregion
        #region 2 撞到轮盘
        else
        {
            rigidby.velocity = Vector2.zero;
            collidr.isTrigger = true;

            // This is the screen-space direction from the turnplate centre to the knife.
            // Vector2.Angle is unsigned (0–180) and is negated on the right side. Example: a knife
            // directly below gives 0, so 180 plus the plate's z is passed on; a knife to the right
            // gives -90, so 90 plus z.
            Vector2 targetRotation = (Camera.main.WorldToScreenPoint(transform.position) -
                                        Camera.main.WorldToScreenPoint(
                                            LoadNextStage_G.Instance.currentTurnplate.position))
                                        .normalized;

            float angle = Vector2.Angle(Vector2.down, targetRotation);
            if (targetRotation.x > 0)
                angle = -angle;

            LoadNextStage_G.Instance.SetOtherPos(180 + angle + 
                LoadNextStage_G.Instance.currentTurnplate.localRotation.eulerAngles.z, transform);

            StartCoroutine(HitTurnplate());
        }
        #endregion
    }

    IEnumerator HitTurnplate()
    {
        // A zero-second wait still defers the rest of the coroutine to a later frame.
        yield return new WaitForSeconds(0);


        LoadNextStage_G.Instance.currentTurnplate.GetComponent<Animation>().Play("TurnplateShakeAnimation");


        KnifeHitControl_G.Instance.turnplateWhiteEffect.SetActive(true);
        ImpactEffectControl_G.instance.PlayEffect(this.transform.position);
        // The apple branch is checked before isOther, so a stuck knife can still collect pumpkins.
        isOther = true;



        KnifeHitControl_G.Instance.allShootKnifes.Add(this.gameObject);
        Transform knifeRemain = UIManager_G.instance.GetWidget("StagePanel_P", "KnifesRemain_FW").transform;

        // The post-increment greys the icon at the old index and then counts this knife. Example:
        // index 2 greys child 2 and becomes 3.
        knifeRemain.GetChild(KnifeHitControl_G.Instance.currentKnifeIndex++).GetComponent<Image>().color = 
            GameSettingConst_G._STAGE_HPEMPTYCOLOR_color;

        DoubleHitControl_G.GetHit(Time.time);
        // The combo percent scaled by 10 is both the floating text and the score added; a percent
        // of 1.5 shows "+15".
        float percent = DoubleHitControl_G.GetCurrentPercent();

        Transform floatText = ObjectPoolTool_G.Instance
            .SpawnMoveUpText("+" + percent * 10, GameSettingConst_G._STAGEFIGHT_ADDSCORE_color, 60).transform;

        // Reparenting with worldPositionStays false and centring anchors and pivot make SetPos
        // coordinates relative to the panel centre.
        floatText.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform, false);
        floatText.SetAsFirstSibling();
        floatText.GetComponent<RectTransform>().anchorMin = Vector2.one * 0.5f;
        floatText.GetComponent<RectTransform>().anchorMax = Vector2.one * 0.5f;
        floatText.GetComponent<RectTransform>().pivot = Vector2.one * 0.5f;
        floatText.GetComponent<TextMoveUpAndDisappear_G>()
            .SetPos(new Vector3(150.0f, -185.0f,0.0f), 160);

        KnifeHitControl_G.Instance.score += percent * 10;

        UIManager_G.instance.GetWidget("StagePanel_P", "Score_FW").GetComponent<Text>().text = 
            KnifeHitControl_G.Instance.score.ToString();



        // Victory comes when the stuck-knife count reaches the stage's victoryKnifeCount exactly.
        if (KnifeHitControl_G.Instance.currentKnifeIndex == LoadNextStage_G.Instance.currentStage.victoryKnifeCount)
        {
            KnifeHitControl_G.Instance.canShoot = false;
            isVictory = true;
            // Each preset knife on the plate is detached, made dynamic, sent upward at 0.8–1.2
            // times the fall speed, and given torque of at least ±5. An impulse of 30000 away from
            // the plate centre pushes it off, and its collider is disabled.
            for (int i = 0; i < KnifeHitControl_G.Instance.allOtherKnifes.Count; i++)
            {
                var knife = KnifeHitControl_G.Instance.allOtherKnifes[i].transform;
                knife.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform);

                knife.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                knife.GetComponent<Rigidbody2D>().mass = GameSettingConst_G._STAGE_KNIFE_mass;

                knife.GetComponent<Rigidbody2D>().velocity = 
                    Vector3.up * GameSettingConst_G._STAGE_KNIFEFALL_speed * Random.Range(0.8f, 1.2f);

                float torque = Random.Range(-10.0f, 10.0f);
                if (Mathf.Abs(torque) <= 5.0f)
                {
                    if (torque > 0) torque = 5.0f;
                    else torque = -5.0f;
                }

                knife.GetComponent<Rigidbody2D>().AddTorque(torque, ForceMode2D.Impulse);

                knife.GetComponent<Rigidbody2D>()
                    .AddForce (
                              ( -(LoadNextStage_G.Instance.currentTurnplate.position - knife.position)
                               .normalized ) * 30000 ,
                              ForceMode2D.Impulse
                              );

                knife.GetComponent<Collider2D>().enabled = false;


                
            }


            // The waiting knife is hidden and the turnplate's last child is switched off. The
            // turnplate is then returned through RecycleKnife.
            KnifeHitControl_G.Instance.currentKnife.gameObject.SetActive(false);
            ImpactEffectControl_G.instance.PlayTurnplateExplodeEffect(LoadNextStage_G.Instance.currentStage.bossColor);
            LoadNextStage_G.Instance.currentTurnplate.GetChild(
                LoadNextStage_G.Instance.currentTurnplate.childCount - 1).gameObject.SetActive(false);
            ObjectPoolTool_G.Instance.RecycleKnife(LoadNextStage_G.Instance.currentTurnplate.gameObject);
            AudioManager_G.Instace.PlayClip("stage boom");
        }
        else
            AudioManager_G.Instace.PlayClip(LoadNextStage_G.Instance.currentStage.hitAudioClipName);
    }




   

}
