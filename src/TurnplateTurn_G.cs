/*
 * Spins this RectTransform about z in FixedUpdate by playing a list of segments. Each segment is a
 * '_' string: start speed, target speed, ramp seconds, hold seconds, ramp mode and snap angle,
 * with speeds in degrees per second. Turn fills the list from a named mode or a default, and
 * ReTurn resets the timers and flags to the first segment. A segment ramps its speed, then in mode
 * 0 eases to its snap angle, then holds, then moves on, wrapping after the last. While isStopped
 * is true, nothing moves.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class TurnplateTurn_G : MonoBehaviour
{
    // 单例
    public static TurnplateTurn_G Instance;

    [HideInInspector]
    public Quaternion originalRotation;

    Quaternion old;
    Quaternion end;
    float offset;

    float currentSpeed;
    float lastSpeed;
    /// <summary>
    /// timer1 times the ramp, timer times the hold, and timer2 times the correction.
    /// </summary>
    float timer1;
    float timer;
    float timer2;  
    /// <summary>
    /// correction is true while easing to the snap angle; correction1 allows one correction per
    /// segment; correction2 lets mode 0 re-record originalRotation.
    /// </summary>
    bool correction = false;

    [HideInInspector]
    public bool isStopped = false;

    TurnModeInfo_G currentTurnMode;
    List<string> turn;

    int currentStage;

    string[] currentTurn;
    RectTransform turnplate;
    bool correction1 = true;
    bool correction2 = true;

    private void Awake()
    {
        Instance = this;

        turnplate = GetComponent<RectTransform>();

        turn = new List<string>();

        // Default segment: ramp from 0 to 100 over 1.8 s in mode 0, no hold, then snap to 90
        // degrees past the reference rotation.
        turn.Add("0_100_1.8_0_0_90");

        ReTurn();
    }

    private void FixedUpdate()
    {
        if (isStopped)
        {
            return;
        }

        // In mode 0 the reference rotation is taken at the first step and again after each
        // correction.
        if(int.Parse(currentTurn[4]) == 0 && correction2)
        {
            // 初始角速度为0, 纠正角度
            originalRotation = transform.rotation;
            correction2 = false;
        }

        if (!correction)
        {

            if (timer1 < float.Parse(currentTurn[2], CultureInfo.InvariantCulture))
            {
                // A segment whose start and target speeds are both 0 skips the ramp.
                if (float.Parse(currentTurn[0], CultureInfo.InvariantCulture) != 0 || float.Parse(currentTurn[1], CultureInfo.InvariantCulture) != 0)
                {
                    lastSpeed = currentSpeed;
                    timer1 += Time.fixedDeltaTime;
                    timer = 0;
                    if (int.Parse(currentTurn[4]) == 1)
                    {
                        // Mode 1 divides by 2d - t, so progress is 1/3 at half the ramp and 1 at
                        // the end, making the speed climb slowly and then faster.
                        currentSpeed = Mathf.Lerp(float.Parse(currentTurn[0], CultureInfo.InvariantCulture), float.Parse(currentTurn[1], CultureInfo.InvariantCulture), timer1 / (float.Parse(currentTurn[2], CultureInfo.InvariantCulture) * 2 - timer1));
                    }
                    else if (int.Parse(currentTurn[4]) == 2)
                    {
                        // Mode 2 eases toward the target, closing a share of the gap each step
                        // equal to the step time over the ramp time, times 4.2.
                        currentSpeed = Mathf.Lerp(currentSpeed, float.Parse(currentTurn[1], CultureInfo.InvariantCulture), Time.fixedDeltaTime / float.Parse(currentTurn[2], CultureInfo.InvariantCulture) * 4.2f);
                    }
                    else
                    {
                        currentSpeed = Mathf.Lerp(float.Parse(currentTurn[0], CultureInfo.InvariantCulture), float.Parse(currentTurn[1], CultureInfo.InvariantCulture), timer1 / float.Parse(currentTurn[2], CultureInfo.InvariantCulture));
                    }

                    // Each step rotates by the average of the old and new speed. On the step that
                    // passes the ramp end, only the part inside the ramp counts: with a 1.8 s
                    // ramp, timer1 going from 1.79 to 1.81 counts 0.01 s.
                    if (timer1 > float.Parse(currentTurn[2], CultureInfo.InvariantCulture))
                    {
                        turnplate.Rotate(Vector3.forward * (currentSpeed + lastSpeed) / 2 * (Time.fixedDeltaTime - timer1 + float.Parse(currentTurn[2], CultureInfo.InvariantCulture)));
                    }
                    else
                    {
                        turnplate.Rotate(Vector3.forward * (currentSpeed + lastSpeed) / 2 * Time.fixedDeltaTime);
                    }
                    
                    return;
                }
            }
            // After a mode-0 ramp, the following steps run the correction branch instead of the
            // hold.
            if (int.Parse(currentTurn[4]) == 0 && correction1)
            {
                // 加速转动完成, 纠正角度
                correction = true;
                return;
            }
            currentSpeed = float.Parse(currentTurn[1], CultureInfo.InvariantCulture);
            timer += Time.fixedDeltaTime;
            // A hold of 500 or more never ends, so the plate keeps turning at the target speed.
            if (float.Parse(currentTurn[3], CultureInfo.InvariantCulture) < 500 && timer >= float.Parse(currentTurn[3], CultureInfo.InvariantCulture))
            {
                if (++currentStage >= turn.Count)
                {
                    currentStage = 0;
                }

                timer = 0;
                timer1 = 0;
                

                correction1 = true;

                currentTurn = turn[currentStage].Split('_');
                currentSpeed = float.Parse(currentTurn[0], CultureInfo.InvariantCulture);
                return;
            }
            
            turnplate.Rotate(Vector3.forward * currentSpeed * Time.fixedDeltaTime);
        }
        else
        {
            // 纠正角度
            if (correction1)
            {
                old = transform.rotation;
                end = Quaternion.Euler(new Vector3(0, 0, float.Parse(currentTurn[5], CultureInfo.InvariantCulture) + originalRotation.eulerAngles.z));
                offset = Mathf.Abs(end.eulerAngles.z - old.eulerAngles.z);
                correction1 = false;
            }
            
            timer2 += Time.fixedDeltaTime;

            // The correction lasts offset divided by the target speed, or offset divided by 5 when
            // that speed is 5 or less. For example, 90 degrees at 100 takes 0.9 s, and an offset
            // of 350 is first folded to 10.
            if (float.Parse(currentTurn[1], CultureInfo.InvariantCulture) <= 5)
            {
                while (offset >= 300)
                {
                    offset = Mathf.Abs(offset - 360);
                }

                if (timer2 >= offset / 5)
                {
                    turnplate.rotation = end;
                    correction = false;
                    correction2 = true;
                    timer2 = 0;
                    return;
                }

                turnplate.rotation = Quaternion.Lerp(old, end, timer2 / (offset / 5));
            }
            else
            {
                while (offset >= 300)
                {
                    offset = Mathf.Abs(offset - 360);
                }

                if (timer2 >= offset / float.Parse(currentTurn[1], CultureInfo.InvariantCulture))
                {
                    turnplate.rotation = end;
                    correction = false;
                    correction2 = true;
                    timer2 = 0;
                    return;
                }

                turnplate.rotation = Quaternion.Lerp(old, end, timer2 / (offset / float.Parse(currentTurn[1], CultureInfo.InvariantCulture)));
            }
        }
    }

    /// <summary>
    /// 神奇面板转动
    /// </summary>
    public void Turn(string turnModeName)
    {
        // An unknown name falls back to the default used in Awake.
        currentTurnMode = GameController_G.Instance.allTurnMode.ContainsKey(turnModeName) ? GameController_G.Instance.allTurnMode[turnModeName] : new TurnModeInfo_G(string.Empty, "0_100_1.8_0_0_90/");
        
        string[] turnTexts = currentTurnMode.turnMode.Split('/');
        turn.Clear();
        // The text after the last '/' is dropped, so "a/b/" gives segments a and b. At least one
        // segment is needed before ReTurn indexes the list.
        for (int i = 0; i < (turnTexts.Length - 1); ++i)
        {
            turn.Add(turnTexts[i]);
        }
        ReTurn();
    }

    public void ReTurn()
    {
        timer = 0;
        timer1 = 0;
        timer2 = 0;
        correction = false;
        correction1 = true;
        correction2 = true;
        currentStage = 0;
        // Restarts at segment 0 with its start speed and takes the current rotation as the
        // correction reference.
        currentTurn = turn[currentStage].Split('_');
        currentSpeed = float.Parse(currentTurn[0], CultureInfo.InvariantCulture);
        originalRotation = transform.rotation;
    }
}
