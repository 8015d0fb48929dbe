/*
 * Sizes a UI background to its text. Each time the object is enabled, the grandparent's width
 * becomes this text's rect width plus 90, so 200 becomes 290, and its height is kept.
 * GetTextLength measures a string by summing glyph advances from an OS font built in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLengthSelfAdaption_G : MonoBehaviour
{
    private Text text;
    private RectTransform rect;
    private Font font;

    private void Awake()
    {
        text = transform.GetComponent<Text>();
        rect = transform.GetComponent<RectTransform>();
        font = Font.CreateDynamicFontFromOSFont(text.font.name, text.fontSize);
    }

    private void OnEnable()
    {
        AdaptionTextLength();
    }

    public void AdaptionTextLength()
    {
        transform.parent.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(rect.rect.width + 90, transform.parent.parent.GetComponent<RectTransform>().sizeDelta.y);
    }

    public float GetTextLength(Text text)
    {
        float totalLength = 0;

        // Glyphs must be in the font texture before GetCharacterInfo can report them.
        font.RequestCharactersInTexture(text.text, text.fontSize, text.fontStyle);
        for (int i = 0; i < text.text.Length; i++)
        {
            font.GetCharacterInfo(text.text[i], out CharacterInfo characterInfo, text.fontSize);

            totalLength += characterInfo.advance;
        }
        return totalLength;
    }
}
