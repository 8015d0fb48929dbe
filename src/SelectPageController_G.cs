/*
 * Each knife-kind toggle, when switched on, scrolls the page mover to that kind's start page, and
 * it shows its second child only while off.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ui面板，刀的种类选择页面中的各项控制
/// </summary>
public class SelectPageController_G : MonoBehaviour
{
    private Toggle toggle;
    void Awake()
    {
        toggle = transform.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                // The sibling index picks the start page, and the target value is half of it; e.g.
                // start page 6 gives 3.
                KnifePageMoveController_G.Instance.TargetPage = GameSettingConst_G._PAGE_ALLKINDSKNIFE_startPage[transform.GetSiblingIndex()];
                KnifePageMoveController_G.Instance.TargetValue = GameSettingConst_G._PAGE_ALLKINDSKNIFE_startPage[transform.GetSiblingIndex()] / 2f;
                KnifePageMoveController_G.Instance.NeedMove = true;
                transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                transform.GetChild(1).gameObject.SetActive(true);
            }
        });
    }
}
