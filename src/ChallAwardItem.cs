/*
 * Shows one star-reward chest in a list. UpdateData takes a ChallBoxData and compares the player's
 * box-star total from ChallengeModel with the chest's star range. That comparison fills the
 * progress bar, places the current-star marker, and toggles the claimable, claimed and reached
 * markers from the chest's state. Claimable chests broadcast their own RectTransform shortly after
 * binding, and GetAwardBtn either requests opening the chest or opens its description panel.
 */
using DG.Tweening;
using msg;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using SoltaDor;
using UnityEngine.UI;

public class ChallAwardItem : SoltaDor.UIListItem
{

    public Image m_chestImg;            //宝箱图标
    public Text m_count;                 //数量   
    public GameObject m_canGet;                //可领取状态   
    public GameObject m_starObj;          //积星
    public GameObject m_geted;          //领取状态
    public Image m_countImg;     //进度读取
    public Transform m_starNow;        //当前位置
    public GameObject m_ed;          //囤积到达
    public Button m_btn;               //点击按钮
    public Text m_cangetTxt;         //可领取文本
    SoltaDor.ChallBoxData date;//数据
    bool HasThis;//包含星数宝箱

    private RectTransform rect;
    public override void UpdateData(object data)
    {
        date = data as SoltaDor.ChallBoxData;
        if (date == null) { return; }
        m_cangetTxt.text = SoltaDor.SysMsgManager.GetMsg(30007);
        // True only when the star total lies in the half-open range [STstar, EDstar), so the chest
        // whose span contains the current total is the one that shows the marker.
        HasThis = SoltaDor.ChallengeModel.Instance.BoxStar >= date.STstar && SoltaDor.ChallengeModel.Instance.BoxStar < date.EDstar;
        if (HasThis)
        {
            m_starNow.gameObject.SetActive(HasThis);
        }
        m_ed.SetActive(date.HasEd);
        m_canGet.SetActive(date.State == 1);
        m_starObj.SetActive(date.State != 1);
        m_geted.SetActive(date.State == 2);
        if (HasThis)
        {
            // The range check above guarantees EDstar > STstar here. Example: BoxStar 15 in [10,
            // 20) gives 5 / 10 = 0.5, and a bar 200 wide puts the marker at x = 100.
            m_countImg.fillAmount = (SoltaDor.ChallengeModel.Instance.BoxStar - date.STstar) * 1.0f / (date.EDstar - date.STstar);
            rect = m_countImg.GetComponent<RectTransform>();
            float x = rect.sizeDelta.x * m_countImg.fillAmount;
            m_starNow.localPosition = new Vector3(x, m_starNow.localPosition.y);
            var text = m_starNow.Find("Star/Count").GetComponent<Text>();
            text.text = SoltaDor.ChallengeModel.Instance.BoxStar.ToString();
        }
        else
        {
            // Below the range the bar is empty; at or past EDstar it is full.
            if (SoltaDor.ChallengeModel.Instance.BoxStar < date.STstar)
            {
                m_countImg.fillAmount = 0;
            }
            else
            {
                m_countImg.fillAmount = 1;
            }
            m_starNow.gameObject.SetActive(false);
        }
        if (date.State == 1)
        {
             // SetPanel broadcasts this item's RectTransform after a 0.1 second delay.
             Invoke("SetPanel", 0.1f);
        }

        m_count.text = date.EDstar.ToString();
        SoltaDor.ImageLoader.LoadSprite(date.icon, m_chestImg);
    }

	private void SetPanel(){
		Messenger<RectTransform>.Broadcast (SoltaDor.MessageDefines.ChallGetClickPanel, gameObject.GetComponent<RectTransform>());
	}

    //领取按钮
    public void GetAwardBtn()
    {
        
        // State 1 is the claimable state; any other state only opens the chest's description.
        if (date.State != 1)
        {
            SoltaDor.Singleton<SoltaDor.PanelManager>.Instance.Open<SoltaDor.BoxDescPanel>(date);
            return;
        }
        SoltaDor.ChallengeModule.Instance.RequestOpenBox(date.index);
    }
}
