/*
 * Shows one reward from an opened box as a list entry and animates it in after the entries before
 * it. UpdateData fills the name, quality color, background and icon from the item config, hides
 * the count and schedules PlayAni. PlayAni, PlayEnd and ShowDownInfo then chain through tween
 * callbacks. The stagger comes from LotteryModel.boxCount, which every entry increments and
 * GetAwardsCtrl.SetInfo resets. When the entry at or past the last index fades in, it broadcasts
 * LOTTERY_SHOW_BTN for the panel.
 */
using DG.Tweening;
using SoltaDor;
using msg;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 这是宝箱奖励物品
/// </summary>
public class AwardBoxItem:UIListItem
{
    public Transform m_mainObj;
    public CanvasGroup group;
    public Image img;
    public Image Bg;
    public Text m_text;
    public GameObject m_countObj;
    public Text m_count;

    private DProduce date;

    public override void UpdateData(object data)
    {
        date = data as DProduce;
        // The entry stays invisible until ShowDownInfo fades it in. With null data it stays hidden
        // and no animation is scheduled.
        group.alpha = 0;
        if (date == null)
        {
            return;
        }
        m_mainObj.localScale = Vector3.zero;
        var item = ConfItem.Get(date.sn);
        if (item != null)
        {
            m_text.text = item.name + " x" + date.num;
            m_text.color = QualityConst.GetColor(item.quality);
        }
        // Item type 6 picks the dragon background set. Both sets append the quality to the sprite
        // name, so quality 3 gives icon_bg_quality003.
        bool isDragon = item != null && item.type == 6;
        if (isDragon)                                             
        {   
            ImageLoader.LoadSprite("icon_dragon_bg00" + item.quality, Bg);
        }
        else if (item != null)
        {
            ImageLoader.LoadSprite("icon_bg_quality00" + item.quality, Bg);
        }
        if (item != null)
        {
            ImageLoader.LoadSprite(item.icon, img);
        }
        //文本隐藏，点击查看
        m_countObj.SetActive(false);
        m_count.text = date.num.ToString();
        LotteryModel.Instance.boxCount += 1;
        // Each entry waits 0.25 s per entry bound before it, so the third entry bound after a
        // reset waits 0.75 s.
        float delay = LotteryModel.Instance.boxCount * 0.25f;
        // A reused entry that is bound again drops its earlier pending PlayAni, so it animates
        // only once.
        base.CancelInvoke("PlayAni");
        Invoke("PlayAni", delay);
    }

    void PlayAni()
    {
        // The entry starts at a fixed world point at zero scale, grows, then moves to its own
        // slot.
        m_mainObj.position = new Vector3(0f, 47f, -20f);
        m_mainObj.DOScale(Vector3.one, 0.1f).OnComplete(PlayEnd);
    }
    void PlayEnd()
    {
        m_mainObj.DOMove(gameObject.transform.position, 0.1f).OnComplete(ShowDownInfo);
    }

    /// <summary>
    /// 显示按钮名称和文本说明
    /// </summary>
    void ShowDownInfo()
    {
        group.DOFade(1, 0.1f);
        // With boxlenth 5, only entries with idx 4 or more broadcast.
        if (idx >= LotteryModel.Instance.boxlenth - 1)
        {
            Messenger.Broadcast(MsgIdConst.LOTTERY_SHOW_BTN);
        }
    }


    /// <summary>
    /// 点击查看
    /// </summary>
    public void ClickShowTip()
    {
        var item = ConfItem.Get(date.sn);
        OnAwardClick(item);
    }
    /// <summary>
    /// 显示物品得到途径的tip
    /// </summary>
    /// <param name="item"></param>
    void OnAwardClick(ConfItem item)
    {
        TaskModule.Instance.ShowTip(item);
    }
}
