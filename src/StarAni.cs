/*
 * Star animation used by the result panel: PlayAni hides the star and, after a delay based on its
 * index, centres it on its parent and tweens it from scale 15 down to 1 while fading in. SetNormal
 * shows it blue at rest with full alpha. Both need a CanvasGroup on img.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StarAni : MonoBehaviour
{

    public Image img;
    int Scale = 15;
    float AniTime = 0.4f;
    float onceTime = 0.15f;
    public void PlayAni(int index) {

        img.color = Color.white;
        img.GetComponent<CanvasGroup>().alpha = 0;
        // Each index adds 0.15 seconds, so star 2 starts after 0.3 seconds.
        Invoke("SetAni", index*onceTime);
    }
    void SetAni() {
        img.transform.position = img.transform.parent.position;
        img.transform.localScale = new Vector3(Scale, Scale, Scale);
        img.transform.DOScale(1, AniTime);
        img.transform.DOLocalMove(Vector3.zero, AniTime);
        img.GetComponent<CanvasGroup>().DOFade(1, AniTime);
    }

    public void SetNormal() {
        img.color = Color.blue;
        img.transform.localPosition = Vector3.zero;
        img.transform.localScale = Vector3.one;
        img.GetComponent<CanvasGroup>().alpha = 1;
    }
}
