// Stand-in for UnityEngine.UI.Text and its text generator: holds the text; sizes and glyph positions come from a simple fixed estimate (see Font.Advance), nothing is drawn.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    /// <summary>
    /// Text keeps its settings and measures its string, with rich-text tags removed, using the
    /// fixed per-glyph estimate in Font.Advance instead of real font metrics as Unity does. Each
    /// time cachedTextGenerator is read, TextGenerator lays that string out into lines again, and
    /// preferredHeight counts those lines.
    /// </summary>
    public class Text : MaskableGraphic, ILayoutElement
    {
        private static readonly Regex s_richTag = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");

        [SerializeField] private string m_Text = "";
        [SerializeField] private Font m_Font = new Font { name = "Arial" };   // a view's Text always has a font
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] private float m_LineSpacing = 1f;
        [System.NonSerialized] private TextGenerator m_Generator;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set { m_RichText = value; }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return m_HorizontalOverflow; }
            set { m_HorizontalOverflow = value; }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set { m_LineSpacing = value; }
        }

        public virtual float minWidth { get { return 0; } }
        public virtual float minHeight { get { return 0; } }

        /// <summary>Width of the longest line, without wrapping.</summary>
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0;
                foreach (string line in VisibleText().Split('\n'))
                {
                    float w = 0;
                    foreach (char c in line)
                        w += Font.Advance(c, m_FontSize);
                    widest = Mathf.Max(widest, w);
                }
                return widest;
            }
        }

        /// <summary>Line count after wrapping at the current width, times the line height.</summary>
        public virtual float preferredHeight
        {
            get { return cachedTextGenerator.lineCount * LineHeight(); }
        }

        /// <summary>The layout of the current text, redone on each access.</summary>
        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_Generator == null)
                    m_Generator = new TextGenerator();
                m_Generator.Populate(VisibleText(), m_FontSize, LineHeight(), WrapWidth());
                return m_Generator;
            }
        }

        private string VisibleText()
        {
            return m_RichText ? s_richTag.Replace(m_Text, "") : m_Text;
        }

        private float LineHeight()
        {
            return m_FontSize * m_LineSpacing;
        }

        /// <summary>The rect's width when wrapping, else 0 (no wrap).</summary>
        private float WrapWidth()
        {
            if (m_HorizontalOverflow != HorizontalWrapMode.Wrap)
                return 0;
            RectTransform rt = rectTransform;
            return rt != null ? rt.rect.width : 0;
        }
    }

    /// <summary>Lines and glyph positions of a laid-out text: each glyph advances Font.Advance; a line
    /// breaks at '\n' or before a glyph that would pass the wrap width (0 = no wrap).</summary>
    public class TextGenerator
    {
        private readonly List<UICharInfo> m_Characters = new List<UICharInfo>();
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();

        public int characterCount { get { return m_Characters.Count; } }
        public int lineCount { get { return m_Lines.Count; } }
        public IList<UICharInfo> characters { get { return m_Characters; } }
        public IList<UILineInfo> lines { get { return m_Lines; } }

        internal void Populate(string text, int fontSize, float lineHeight, float wrapWidth)
        {
            m_Characters.Clear();
            m_Lines.Clear();
            if (string.IsNullOrEmpty(text))
                return;
            float x = 0;
            StartLine(0);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                float advance = c == '\n' ? 0 : Font.Advance(c, fontSize);
                // This stub breaks the line before any glyph that would pass the wrap width, even
                // in the middle of a word, whereas Unity's generator wraps at word boundaries.
                if (c != '\n' && wrapWidth > 0 && x > 0 && x + advance > wrapWidth)
                {
                    StartLine(i);
                    x = 0;
                }
                UICharInfo info;
                info.cursorPos = new Vector2(x, -(m_Lines.Count - 1) * lineHeight);
                m_Characters.Add(info);
                x += advance;
                if (c == '\n')
                {
                    StartLine(i + 1);
                    x = 0;
                }
            }
        }

        private void StartLine(int startCharIdx)
        {
            UILineInfo line;
            line.startCharIdx = startCharIdx;
            m_Lines.Add(line);
        }
    }
}

namespace UnityEngine
{
    public struct UICharInfo
    {
        public Vector2 cursorPos;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
    }

    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        LowerLeft, LowerCenter, LowerRight
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum HorizontalWrapMode { Wrap, Overflow }

    public struct CharacterInfo
    {
        public int advance;
    }

    /// <summary>A font; no glyphs are rendered, each glyph's advance is a fixed share of the size.</summary>
    public class Font : Object
    {
        /// <summary>Full size for wide (CJK and fullwidth) glyphs, half size for the rest.</summary>
        internal static float Advance(char c, int size)
        {
            return c >= '\u2E80' ? size : size * 0.5f;
        }

        /// <summary>
        /// The body is empty here; in Unity this call adds the glyphs to the font texture so that
        /// GetCharacterInfo can find them.
        /// </summary>
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            // This stub always returns true, whereas Unity returns false for a character that has
            // not been requested into the font texture.
            info = new CharacterInfo { advance = Mathf.RoundToInt(Advance(ch, size)) };
            return true;
        }
    }
}
