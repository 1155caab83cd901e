using UnityEngine.UI;

namespace EmojiText.Taurus
{
    /// <summary>
    /// Chat text whose emoji tags are drawn as sprites by a SpriteGraphic. Nothing is drawn in this
    /// build, so it keeps and lays out its text as a plain Text.
    /// </summary>
    public class InlineText : Text
    {
    }
}
