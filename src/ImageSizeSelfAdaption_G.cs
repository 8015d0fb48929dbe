using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 使图片根据sprite大小来自适应
/// </summary>
public class ImageSizeSelfAdaption_G : MonoBehaviour
{
    /// <summary>
    /// RectTransform组件
    /// </summary>
    private RectTransform rect;

    private void Awake()
    {
        rect = transform.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 调整图片大小
    /// </summary>
    /// <param name="sprite">图片的sprite</param>
    public void AdaptionImageSize(Sprite sprite)
    {
        rect.sizeDelta = new Vector2(sprite.rect.size.x, sprite.rect.size.y);
    }
}
