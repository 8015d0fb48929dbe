/*
 * Awake binds this object's Button click to AppleButtonClick, whose body is empty, so a click runs
 * no code from here.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppleButtonClick_G : MonoBehaviour
{
    private Button btn;

    private RectTransform rect;

    private void Awake()
    {
        btn = GetComponent<Button>();

        rect = transform.GetComponent<RectTransform>();

        btn.onClick.AddListener(AppleButtonClick);
    }

    /// <summary>
    /// 苹果按钮点击
    /// </summary>
    public void AppleButtonClick()
    {
    }

}
