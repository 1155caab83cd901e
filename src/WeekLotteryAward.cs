/*
 * Shows one weekly lottery reward: UpdateData hides the entry, fills its icon, name, quality
 * colour and UP marker from LotteryModel and ConfItem, and schedules a reveal that scales it up
 * and then fades it in. When an entry whose idx is at least WeekboxCount - 1 finishes fading, the
 * shake-button event is broadcast.
 */
using DG.Tweening;
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;
using EventType = SoltaDor.EventType;

public class WeekLotteryAward : UIListItem
{
    public Text m_name;
    public Text m_quatily;
    public Image _image;
    private int index;
    public GameObject UP;
    public CanvasGroup m_group;
    public AnimationCurve curse;
    float onceTime = 0.2f;
    float ToBigTime = 0.2f;
    float fadeTime = 0.12f;


    public override void UpdateData(object data)
    {
        index = (int) data;
        m_group.alpha = 0;
        transform.localScale= Vector3.zero;
        // Cancels any pending reveal so a reused item plays once; the delay staggers entries, e.g.
        // idx 3 gives 0.2 × 3 = 0.6 s.
        CancelInvoke("PlayAni");
        Invoke("PlayAni",onceTime*idx);
        SetBox();
    }
    
    void SetBox()
    {
        var id = LotteryModel.Instance.GetParamInfo(index);
        var conf = ConfItem.Get(id);
        string url = conf.icon;
        ImageLoader.LoadSprite(url, _image, false);
        m_quatily.text = index.ToString();
        m_name.text = conf.name;
        m_name.color = QualityConst.GetColor(System.Convert.ToInt32(conf.quality));
        if (LotteryModel.Instance.HasUP[idx])
            UP.SetActive(true);
        else
            UP.SetActive(false);
    }

    void PlayAni()
    {
        transform.DOScale(Vector3.one, ToBigTime).OnComplete(SetFadeBake).SetEase(curse);
    }

 
    void SetFadeBake()
    {
        m_group.DOFade(1,fadeTime).OnComplete(SetBtnEnable);
    }


    void SetBtnEnable()
    {
        if (idx>=LotteryModel.Instance.WeekboxCount-1)
        {
            Messenger.Broadcast((int)EventType.EVENTTYPE_SHAKE_BUTTON);
        }
    }   
} 
