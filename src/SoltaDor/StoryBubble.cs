/*
 * Shows a text bubble whose background width fits the measured width of its text, then destroys
 * itself after a delay. When the bubble is created from a story config with callNext set, its
 * removal starts the next story item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    internal class StoryBubble : MonoBehaviour
    {
        public Text labContent;
        public Image imgBubbleBG;

        private ConfStory m_cfgStory;
        private bool m_isCallNext = false;

        public void Init(ConfStory conf,bool callNext)
        {
            m_cfgStory = conf;
            m_isCallNext = callNext;
            // Story bubbles stay on screen for 3 seconds.
            Init(conf.content, 3.0f);
        }   

        public void Init(string content, float showTime)
        {
            int textLength = CalculateLengthOfText(content);
            var rect = this.imgBubbleBG.GetComponent<RectTransform>();
            // The width is the summed glyph advance plus 30 units of padding; the height is kept
            // unchanged.
            rect.sizeDelta = new Vector2(textLength + 30, rect.sizeDelta.y);
            labContent.text = content; //显示剧情
            // Invoke calls the private Destroy below by name after showTime seconds.
            Invoke("Destroy", showTime);
        }

        int CalculateLengthOfText(string message)
        {
            int totalLength = 0;

            Font myFont = labContent.font;
            // Glyphs must be requested into the font texture before GetCharacterInfo can report
            // their advance.
            myFont.RequestCharactersInTexture(message, labContent.fontSize, labContent.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, labContent.fontSize);

                totalLength += characterInfo.advance;
            }

            return totalLength;
        }

        private void Destroy()
        {
            GameObjectLoader.Destroy(this.gameObject);
            if (m_isCallNext)
            {
                StoryModule.Instance.PlayNextStoryItem(); //提示完成，播放下一条
            }      
        }
    }
}
