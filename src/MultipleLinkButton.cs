/*
 * Draws underline images as children of a Text component, one per rendered line. Update waits
 * until the text generator has produced lines, then builds the underlines, and rebuilds them
 * whenever the generated character count changes. GetUnderlinePropertys derives each line's
 * colour, thickness, width and vertical offset, and CreateUnderLines replaces all children with
 * solid-colour sprites placed from those values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-underline drawing values produced by GetUnderlinePropertys and consumed by CreateUnderLines.
/// </summary>
class UnderlineProperty
{
    public Color _color;
    public Vector3 _position;
    public float _width;
    public float _height;
}

/// <summary>
/// 多行的Text文本下划线显示脚本
/// </summary>
public class MultipleLinkButton : MonoBehaviour
{
    /// <summary>
    /// Images created by the latest CreateUnderLines call, indexed by line.
    /// </summary>
    private List<Image> _lines = new List<Image>();
    private Text _text;
    /// <summary>
    /// Character count at the last build, compared each frame to detect text changes.
    /// </summary>
    private int _curCharacterCount;
    private Action _clickEvent;
    private bool _isInitUnderline = false;

    public Action ClickEvent
    {
        get { return _clickEvent; }
        set { _clickEvent = value; }
    }

    void Start()
    {
        // Caches the Text; Update does nothing until this is set.
        _text = transform.GetComponent<Text>();
    }
    void SetLine()
    {
        _text = transform.GetComponent<Text>();
    }
    void Update()
    {
        if (_text == null)
            return;

        // The first build waits until layout has produced at least one line, because the generator
        // is empty before the text is rendered.
        if (_text.cachedTextGenerator.lineCount > 0 && !_isInitUnderline)
        {
            _isInitUnderline = true;
            _curCharacterCount = _text.cachedTextGenerator.characterCount;
            List<UnderlineProperty> properties = GetUnderlinePropertys();
            CreateUnderLines(properties);
        }
        // Only a change in character count triggers a rebuild, so replacing the text with another
        // of the same length keeps the old underlines.
        if (_isInitUnderline && _curCharacterCount != _text.cachedTextGenerator.characterCount)
        {
            _curCharacterCount = _text.cachedTextGenerator.characterCount;
            List<UnderlineProperty> properties = GetUnderlinePropertys();
            CreateUnderLines(properties);
        }
    }
    /// <summary>
    /// 获取下划线的属性
    /// </summary>
    /// <returns></returns>
    private List<UnderlineProperty> GetUnderlinePropertys()
    {
        List<UnderlineProperty> list = new List<UnderlineProperty>();
        for (int i = 0; i < _text.cachedTextGenerator.lineCount; i++)
        {
            var info = _text.cachedTextGenerator.characters;
            var pos = _text.cachedTextGenerator.lines[i];
            var temp = info[pos.startCharIdx].cursorPos;



            // Every line gets the same values: thickness is fontSize / 10 with integer division
            // and a minimum of 1 (24 gives 2, 8 gives 1), width is preferredWidth capped at 680,
            // and y is minus the rect height.
            UnderlineProperty underline = new UnderlineProperty
            {
                _color = _text.color,
                _height = _text.fontSize / 10 == 0 ? 1 : _text.fontSize / 10,
                _width = Mathf.Min(_text.preferredWidth, 680),
                _position = new Vector3(0, -_text.GetComponent<RectTransform>().sizeDelta.y, 0),
            };
            list.Add(underline);
        }
        return list;
    }

    /// <summary>
    /// 计算X轴的偏移
    /// </summary>
    /// <param name="idx"></param>
    /// <param name="info"></param>
    /// <returns></returns>
    private float GetWidth(int idx, IList<UICharInfo> info)
    {
        // Measures from character idx to the point where the cursor x drops, which marks a wrap to
        // the next line, and returns the x distance. For example, xs 0, 10, 20, 0 starting at idx
        // 0 give 20. Without a wrap, the last character's x is used, and if idx is the last
        // character the result is 0.
        float width = 0;
        float startX = info[idx].cursorPos.x;
        //字符不是一直排列的，所以需要判断
        for (int i = idx; i < info.Count - 1; i++)
        {
            if (info[i].cursorPos.x > info[i + 1].cursorPos.x)
            {
                width = info[i].cursorPos.x - startX;
                break;
            }
            if (info.Count - 1 == i + 1)
            {
                width = info[i + 1].cursorPos.x - startX;
            }
        }
        return width;
    }

    /// <summary>
    /// Maps a TextAnchor to its normalised pivot, for example UpperRight to (1, 1); any unmatched
    /// value gives zero.
    /// </summary>
    private Vector2 GetTextAnchorPivot(TextAnchor anchor)
    {
        switch (anchor)
        {
            case TextAnchor.LowerLeft:
                return new Vector2(0, 0);
            case TextAnchor.LowerCenter:
                return new Vector2(0.5f, 0);
            case TextAnchor.LowerRight:
                return new Vector2(1, 0);
            case TextAnchor.MiddleLeft:
                return new Vector2(0, 0.5f);
            case TextAnchor.MiddleCenter:
                return new Vector2(0.5f, 0.5f);
            case TextAnchor.MiddleRight:
                return new Vector2(1, 0.5f);
            case TextAnchor.UpperLeft:
                return new Vector2(0, 1);
            case TextAnchor.UpperCenter:
                return new Vector2(0.5f, 1);
            case TextAnchor.UpperRight:
                return new Vector2(1, 1);
        }
        return Vector2.zero;
    }

    private void CreateUnderLines(List<UnderlineProperty> list)
    {
        // Every child is destroyed, not only earlier underlines. Destroy is deferred to the end of
        // the frame, so childCount does not shrink during this loop.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        _lines.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            GameObject undeline = new GameObject();
            undeline.transform.SetParent(transform, false);
            undeline.name = "underline" + i;
            _lines.Add(undeline.AddComponent<Image>());
            _lines[i].rectTransform.pivot = _text.rectTransform.pivot;

            // The texture size is the property size truncated to int, so a width of 123.7 gives
            // 123 pixels. Each pixel is filled with the text colour.
            Texture2D texture = new Texture2D((int)list[i]._width, (int)list[i]._height, TextureFormat.ARGB32, false);
            Color[] colors = texture.GetPixels();
            for (int j = 0; j < colors.Length; j++)
            {
                colors[j] = list[i]._color;
            }
            texture.SetPixels(colors);
            texture.Apply();
            // SetNativeSize makes the Image match the texture's pixel size, and anchors are copied
            // from the Text so offsets are relative to the same reference.
            _lines[i].sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
            _lines[i].SetNativeSize();
            _lines[i].rectTransform.anchorMax = _text.rectTransform.anchorMax;

            _lines[i].rectTransform.anchorMin = _text.rectTransform.anchorMin;
            _lines[i].rectTransform.sizeDelta = new Vector2(_lines[i].rectTransform.sizeDelta.x, _lines[i].rectTransform.sizeDelta.y);

            float poxX = list[i]._position.x;
            if (_text.alignment == TextAnchor.MiddleCenter || _text.alignment == TextAnchor.UpperCenter || _text.alignment == TextAnchor.LowerCenter)
            {
                poxX = 0;
            }
            if (_text.alignment == TextAnchor.MiddleRight || _text.alignment == TextAnchor.UpperRight || _text.alignment == TextAnchor.LowerRight)
            {
                poxX = poxX + list[i]._width;
            }

            // All entries share the same y, so line i is placed at y / (i + 1), while the first
            // line uses y unchanged. For a rect height of 60 this gives -60, -30, -20 for three
            // lines.
            float y_offset = 0;
            if (i == 0)
            {
                y_offset = list[list.Count - 1]._position.y;
            }
            else
            {
                y_offset = list[list.Count - 1]._position.y / (i + 1);
            }

            _lines[i].rectTransform.anchoredPosition = new Vector2(0, y_offset);
        }
    }
}
