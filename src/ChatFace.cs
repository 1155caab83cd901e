/*
 * An emoji list entry loads its sprite from the config resource and, when clicked, broadcasts the
 * emoji code under message 2201.
 */
using UnityEngine.UI;
using SoltaDor;

public class ChatFace : UIListItem
{
    public Image m_image;

    private string str;

    public override void UpdateData(object data)
    {
        ConfChatEmoji emojiData = data as ConfChatEmoji;
        ImageLoader.LoadSprite(emojiData.emoRes, m_image, false);
        str = emojiData.emoCode;
    }
    public void OnClick()
    {
        Messenger<string>.Broadcast(2201, str);
    }
}
