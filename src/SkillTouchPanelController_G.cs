/*
 * After the panel is enabled, it waits a configured time and opens the continue panel if the
 * game-over code set isContinue, clearing that flag. It then clears KnifeController_G.isOver,
 * re-enables shooting and hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillTouchPanelController_G : MonoBehaviour
{

    public static bool isContinue = false;
    private void OnEnable()
    {
        StartCoroutine(control());
    }
    IEnumerator control()
    {
        yield return new WaitForSeconds(GameSettingConst_G._STAGE_SKILLTOUCHWAIT_time);
        if (isContinue)
        {
            isContinue = false;
            UIManager_G.instance.GetWidget("ContinuePanel_P", "ContinuePanel_P").SetActive(true);
        }
        KnifeController_G.isOver = false;
        KnifeHitControl_G.Instance.canShoot = true;
        gameObject.SetActive(false);
        StopCoroutine(control());
    }
}
