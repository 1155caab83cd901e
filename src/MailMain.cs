/*
 * Displays one mail in a detail view. Init stores the mail and takes title and body from the mail
 * itself, or from ConfMail when mailSn is positive. It then marks the mail read, sets the claim
 * button state and fills up to ten attachment slots, grouped by item type and ordered by quality.
 * A newly shown mail stays transparent until Fresh runs 0.05 s later and rebuilds the layout,
 * while re-showing the same mail id appears at once. FreshBtn and GetAward act on the mail held by
 * the last Init, so Init must run first.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SoltaDor;
using msg;

public class MailMain : MonoBehaviour
{
    public Image m_icon;
    public Text m_title;
    public Text m_time;
    public Text m_mianInfo;
    public Text m_hasGetTxt;
    public GameObject m_button;
    public GameObject m_hasGet;
    //附件位置
    public Transform[] m_awards;

    /// <summary>
    /// 解决初始化时不显示的问题
    /// </summary>
    public VerticalLayoutGroup m_group;

    /// <summary>
    /// 这是邮件数据
    /// </summary>
    private DMail mail;
    /// <summary>
    /// Mail id match from the last Init; it is recomputed only when both the current and the
    /// incoming mail are non-null, otherwise it keeps its previous value.
    /// </summary>
    private DMail oldmail;
    /// <summary>
    /// Hides the whole view, through alpha, until the layout has been rebuilt.
    /// </summary>
    public CanvasGroup group;
    private bool HasOld;
    /// <summary>
    /// 邮件初始化
    /// </summary>
    /// <param name="data"></param>
    public void Init(DMail data)
    {
        // True when the same mail is initialised again, so the delayed layout refresh can be
        // skipped.
        if (mail != null && data != null)
        {
            HasOld = mail.id == data.id;
        }
        mail = data;
        if (mail == null)
            return;

        m_hasGetTxt.text = SysMsgManager.GetMsg(30009);
        // The view starts invisible; either Fresh or the HasOld branch below sets alpha back to 1.
        group.alpha = 0f;
        
        //获取配置表数据
        if (mail.mailSn <= 0)
        {
            // With no config entry the mail text is used directly, and literal backslash-n
            // sequences are turned into real line breaks; the configured branch below does not
            // convert them.
            m_title.text = mail.title;
            string str = mail.content.Replace("\\n", "\n");
            m_mianInfo.text = str;
        }
        else
        {
            ConfMail confMail = ConfMail.Get(mail.mailSn);
            // Non-empty title and content sent with the mail override the ConfMail defaults.
            if (!string.IsNullOrEmpty(mail.title))
            {
                m_title.text = mail.title;
            }
            else
            {
                m_title.text = confMail.title;
            }
            if (!string.IsNullOrEmpty(mail.content))
            {
                m_mianInfo.text = mail.content;
            }
            else
            {
                m_mianInfo.text= confMail.text;
            }
            
            // The icon is only replaced when the config names a resource; otherwise m_icon keeps
            // its current sprite.
            if (!string.IsNullOrEmpty(confMail.res))
            {
                ImageLoader.LoadSprite(confMail.res, m_icon, false);
            }
        }
        
        //更新是否有领取按钮
        SetBtn();
        
        DateTime time = ChatModel.Instance.GetDateTime(data.acceptTimestamp);
        m_time.text = time.ToString("yyyy.MM.dd");

        // Only unread mails call MailReaded, so re-opening a read mail sends nothing.
        if (!mail.read)
            MailFriendModule.Instance.MailReaded(mail.id);

        SetAward(mail.produces);

        // CancelInvoke drops any pending Fresh, so rapid switching between mails leaves only one
        // delayed refresh.
        if (!HasOld)
        {
            CancelInvoke("Fresh");
            Invoke("Fresh", 0.05f);
        }
        else
        {
            group.alpha = 1f;
        }
    }

    /// <summary>
    /// 设置按钮显示
    /// </summary>
    private void SetBtn()
    {
        // Requires mail and its produces list to be set. With no attachments both the claim button
        // and the claimed marker are hidden; otherwise exactly one of them shows, depending on
        // pickup.
        if (mail.produces.Count <= 0)
        {
            m_button.SetActive(false);
            m_hasGet.SetActive(false);
            return;
        }
        
        m_button.SetActive(!mail.pickup);
        m_hasGet.SetActive(mail.pickup);
    }

    /// <summary>
    /// 设置附件显示与隐藏
    /// </summary>
    /// <param name="value"></param>
    public void FreshBtn(DMail data)
    {
        // Updates for other mails are ignored, so only a pickup of the displayed mail changes the
        // button.
        if (data.id != mail.id)
            return;

        SetBtn();
    }

    /// <summary>
    /// 显示附件
    /// </summary>
    /// <param name="AllItem"></param>
    private void SetAward(List<DProduce> AllItem)
    {
        List<DProduce> items = new List<DProduce>();
        // Only the first ten attachments are kept, in their original order, before sorting; with
        // 12 attachments, indexes 0 to 9 are shown. m_awards needs at least as many slots as items
        // shown.
        if (AllItem.Count >= 10)
        {
            int len = AllItem.Count;
            for (int i = 0; i < len; i++)
            {
                if (i < 10)
                {
                    items.Add(AllItem[i]);
                }
            }
        }
        else
        {
            items.AddRange(AllItem);
        }

        items = SortItem(items);

        //把图标先隐藏
        for (int i = 0; i < m_awards.Length; i++)
        {
            // All slots are hidden first, then only the first items.Count are activated, so slots
            // left over from a previous mail disappear.
            m_awards[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < items.Count; i++)
        {
            m_awards[i].gameObject.SetActive(true);
        }
        //显示奖品
        for (int i = 0; i < items.Count; i++)
        {
            ConfItem item = ConfItem.Get(items[i].sn);
            // If any sn has no ConfItem, every slot and the claim button are hidden and the method
            // stops, including slots already filled in earlier iterations.
            if (item==null)
            {
                GameLog.LinYe.Error("小李表填错了!item表的SN不存在"+items[i].sn);
                for (int j = 0; j < m_awards.Length; j++)
                {
                    m_awards[j].gameObject.SetActive(false);
                    m_button.SetActive(false);
                }

                return;
            }



            // These child paths must exist in the slot prefab; Find returns null if the hierarchy
            // is renamed.
            Image frameImage = m_awards[i].transform.Find("Bg/quality").GetComponent<Image>();
            Image iconImage = m_awards[i].transform.Find("Bg/quality/Item").GetComponent<Image>();
            Transform bgNameLabel = m_awards[i].transform.Find("Bg/Name");

            //龙物品特殊处理
            bool isDragonType = (item != null && item.type == 6);
            // The frame sprite name is built from quality, so quality 3 gives "icon_dragon_bg003"
            // for type 6 and "icon_bg_quality003" otherwise; type 6 slots also disable the Bg
            // background image.
            if (isDragonType)
            {
                ImageLoader.LoadSprite("icon_dragon_bg00" + item.quality, frameImage);
            }
            else
            {
                ImageLoader.LoadSprite("icon_bg_quality00" + item.quality, frameImage);
            }
            //背景图片
            #region
            m_awards[i].transform.Find("Bg").GetComponent<Image>().enabled = !isDragonType;
            #endregion

            ImageLoader.LoadSprite(item.icon, iconImage);
            Text nameText = m_awards[i].transform.Find("Bg/Name").GetComponent<Text>();
            {
                nameText.text = item.name;
                nameText.color = QualityConst.GetColor(item.quality);
            }
            
            // Slots are reused across Init calls, so old listeners are removed first; otherwise
            // each click would fire one handler per earlier mail.
            m_awards[i].GetComponent<Button>().onClick.RemoveAllListeners();
            // item is declared inside the loop, so each closure captures its own slot's config.
            m_awards[i].GetComponent<Button>().onClick.AddListener(() => {
                OnAwardClick(item);
            });
            // The count goes into the first Text found on the slot or its children, so the count
            // label must come before Bg/Name in the hierarchy, or the name would be overwritten.
            m_awards[i].GetComponentInChildren<Text>().text = items[i].num.ToString();
        }
       
    }
    /// <summary>
    /// Buckets items by ConfItem type in the output order type 0, type 1, type 2, any other type,
    /// then type 6, and sorts each bucket by quality. For example, types 6, 0, 3, 1 come out as 0,
    /// 1, 3, 6. If any sn lacks a config entry, the input list is returned unsorted.
    /// </summary>
    List<DProduce> SortItem(List<DProduce> items)
    {
        //把数据排序一下 货币 资源 功勋 其他 龙
        List<DProduce> awards = new List<DProduce>();
        List<DProduce> dragon = new List<DProduce>();
        List<DProduce> money = new List<DProduce>();
        List<DProduce> gongxun = new List<DProduce>();
        List<DProduce> other = new List<DProduce>();
        List<DProduce> item_last = new List<DProduce>();
        for (int i = 0; i < items.Count; i++)
        {
            ConfItem confItem = ConfItem.Get(items[i].sn);
            if (confItem == null)
                return items;
            switch (confItem.type)
            {
                //type=0为货币
                case 0:
                    awards.Add(items[i]);
                    break;
                //龙碎片
                case 6:
                    dragon.Add(items[i]);
                    break;
                //功勋
                case 2:
                    gongxun.Add(items[i]);
                    break;
                //资源
                case 1:
                    money.Add(items[i]);
                    break;
                default:
                    item_last.Add(items[i]);
                    break;
            }
        }

        if (awards.Count > 1)
        {
            awards = Sort(awards);
        }
        if (gongxun.Count > 1)
        {
            gongxun = Sort(gongxun);
        }
        if (item_last.Count > 1)
        {
            item_last = Sort(item_last);
        }
        if (money.Count > 1)
        {
            money = Sort(money);
        }
        if (dragon.Count > 1)
        {
            dragon = Sort(dragon);
        }
        other.AddRange(awards);
        other.AddRange(money);
        other.AddRange(gongxun);
        other.AddRange(item_last);
        other.AddRange(dragon);
        return other;
    }

    /// <summary>
    /// 设置附件按品质由高到低
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    private List<DProduce> Sort(List<DProduce> list)
    {
        // In-place bubble sort by descending quality; items swap only when strictly lower, so
        // equal qualities keep their order. For example, qualities 2, 5, 3 become 5, 3, 2. It
        // returns the same list instance.
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                if(ConfItem.Get(list[j].sn).quality<ConfItem.Get(list[j+1].sn).quality)
                {
                    DProduce temp = list[j + 1];
                    list[j + 1] = list[j];
                    list[j] = temp;
                }
            }
        }

        return list;
    }

    /// <summary>
    /// 查看物品
    /// </summary>
    /// <param name="item"></param>
    private void OnAwardClick(ConfItem item)
    {
        TaskModule.Instance.ShowTip(item);
    }

    /// <summary>
    /// 领取按钮
    /// </summary>
    public void GetAward()
    {
        // Sends the pickup request for the current mail id; the button only changes when FreshBtn
        // is called with this mail.
        MailFriendModule.Instance.GetMailItem(mail.id);
    }

    void Fresh()
    {
        // Turning the layout group off and on forces it to lay out its children again before the
        // view is revealed.
        m_group.enabled = false;
        m_group.enabled = true;
        group.alpha = 1f;
    }

}
