/*
 * Sizes a top-centre-anchored background image to the screen aspect and its sprite's proportions.
 * It then scrolls the image vertically with a slow linear tween and disables the component when
 * the tween finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SetBgPanel : MonoBehaviour
{
    private RectTransform m_rect;
    private Sprite m_thiSprite;
    private float m_bili;
    void Start()
    {
        // Width in units where the screen height counts as 1080. A 1920x1080 landscape screen
        // gives 1080 / 0.5625 = 1920.
        m_bili = 1080f / (Screen.height / (float) Screen.width);
        m_rect = gameObject.GetComponent<RectTransform>();
        m_rect.anchorMax = new Vector2(0.5f, 1f);
        m_rect.anchorMin = new Vector2(0.5f, 1f);
        m_rect = gameObject.GetComponent<RectTransform>();
        m_thiSprite = gameObject.GetComponent<Image>().sprite;
        m_rect.sizeDelta = new Vector2(m_bili, 0);
        float height = m_bili * m_thiSprite.bounds.size.y / m_thiSprite.bounds.size.x;
        m_rect.sizeDelta = new Vector2(m_rect.sizeDelta.x, height);
        float offset = height - 1080;
       
        DG.Tweening.Tweener myTweener = m_rect.DOLocalMoveY((offset+540), 90).SetEase(Ease.Linear);
        myTweener.OnComplete(HideThisScript);
    }
    void HideThisScript()
    {
        enabled = false;
    }
}
