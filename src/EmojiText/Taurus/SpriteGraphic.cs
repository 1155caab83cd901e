using UnityEngine.UI;

namespace EmojiText.Taurus
{
    /// <summary>
    /// Graphic that draws the emoji sprites of the InlineTexts under it (drawing is a no-op here).
    /// </summary>
    public class SpriteGraphic : MaskableGraphic
    {
    }
}
