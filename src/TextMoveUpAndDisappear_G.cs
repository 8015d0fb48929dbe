/*
 * Floats pooled text upward and fades it, then returns it to the pool. SetPos must be called after
 * the object is enabled, because OnEnable caches the components it uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextMoveUpAndDisappear_G : MonoBehaviour
{
    private Vector3 targetPos;

    private Text text;
    private RectTransform rect;
    private static Transform canvas;

    private void Awake()
    {
        // Every instance's Awake reassigns this shared field.
        canvas = GameObject.Find("Canvas").transform;
    }

    private void OnEnable()
    {
        rect = transform.GetComponent<RectTransform>();
        text = transform.GetComponent<Text>();
    }

    private void Update()
    {
        // Each frame moves a fraction of 3 × deltaTime of the remaining gap, so the text slows
        // near the target and never quite arrives; the 10-unit check below ends the motion.
        rect.anchoredPosition3D = Vector3.Lerp(rect.anchoredPosition3D, targetPos,3 * Time.deltaTime);
        text.color = Color.Lerp(text.color, Color.clear, 0.8f * Time.deltaTime);
        if (targetPos.y - rect.anchoredPosition3D.y <= 10)
        {
            ObjectPoolTool_G.Instance.RecycleUniversalUI(gameObject);
        }
    }
    public void SetPos(Vector3 pos,float distance)
    {
        rect.anchoredPosition3D = pos;
        transform.SetParent(canvas);
        // The target is taken after reparenting, from the position in canvas space.
        targetPos = rect.anchoredPosition3D + Vector3.up * distance;
    }
}
