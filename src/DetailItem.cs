/*
 * Shows one award entry in a list. UpdateData hides the item, fills the count, icon and quality
 * frame from the item config, and schedules a staggered pop-in scale animation. OnClick opens a
 * tip for the config stored by UpdateData.
 */
using DG.Tweening;
using SoltaDor;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

public class DetailItem : UIListItem
{
    public Text m_count;
    public Image m_quailty;
    public Image m_item;
    public CanvasGroup m_group;

    public float m_min = 0.7f;
    public float m_max = 1.5f;
    public float m_toTime = 0.5f;
    public float m_backTime = 0.3f;

    private ConfItem conf;
    public override void UpdateData(object data)
    {
        // Alpha drops to zero instantly, so the item stays invisible until Ami runs.
        m_group.DOFade(0, 0);
        AwardData temp = data as AwardData;
        // The delay grows with the list index as idx / 5 seconds, so item 3 appears after 0.6 s
        // and the list fills in as a cascade.
        ApplicationMgr.Get().ScheduleCallback(idx / 5.0f, true, delegate(object date)
        {
            Ami();
        }, null);
        
        conf = ConfItem.Get(temp.sn);
        if (conf == null)
        {
            GameLog.LandaVel.Error("itemSn不存在" + temp.sn);
            return;
        }
        
        m_count.text = temp.awardcount.ToString();
        ImageLoader.LoadSprite(conf.icon, m_item);
        // Horse-type items use a dragon frame and hide the plain Bg image, while all other items
        // keep it.
        bool isDragon = conf != null && conf.type == (int)EItem.HorseType;
        if (isDragon)
        {
            ImageLoader.LoadSprite("icon_dragon_bg00" + conf.quality, m_quailty);
        }
        else
        {
            ImageLoader.LoadSprite("icon_bg_quality00" + conf.quality, m_quailty);
        }
        gameObject.transform.Find("Bg").GetComponent<Image>().enabled = !isDragon;
    }

    private void Ami()
    {
        m_group.DOFade(1, 0);
        transform.localScale = new Vector3(m_min, m_min, m_min);
        // Scales from m_min to m_max with OutExpo easing, then AmiToBack settles the item back to
        // scale 1 over m_backTime.
        transform.DOScale(new Vector3(m_max, m_max, m_max), m_toTime).OnComplete(AmiToBack).SetEase(Ease.OutExpo);
    }

    private void AmiToBack()
    {
        transform.DOScale(Vector3.one, m_backTime);
    }
    public void OnClick()
    {
        if (conf == null)
        {
            GameLog.LandaVel.Error("itemSn不存在");
            return;
        }
        TaskModule.Instance.ShowTip(conf);
    }
}
