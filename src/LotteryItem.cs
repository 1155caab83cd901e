/*
 * Renders one weekend prize slot. An empty slot (no data or grade 0) gets a plain background with
 * its icon parts hidden. A graded slot maps the grade to an item through LotteryModel.GetParamInfo
 * and shows that item's icon and quality background, the grade text and a new-marker from isNew.
 * Clicking opens BoxDescPanel with the prize, then tells LotteryModule to mark its index read.
 */
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 这是产品悬赏item
/// </summary>
public class LotteryItem : UIListItem
{
    public Image m_img;
    public GameObject m_redpoint;
    public Text m_quatilyTxt;
    private msg.DWeekendPrize data;
    private ConfItem item;
    public GameObject obj1, obj2;

    public override void UpdateData(object date)
    {
        data = date as msg.DWeekendPrize;
        m_img.gameObject.SetActive(data == null ? false : true);
        if (data == null || data.grade==0)
        {
            obj1.SetActive(false);
            obj2.SetActive(false);
            ImageLoader.LoadSprite(string.Format("ui_horse_LotteryBg"), GetComponent<Image>());
            m_img.gameObject.SetActive(false);
            return;
        }
        obj1.SetActive(true);
        obj2.SetActive(true);
        int strIndex = LotteryModel.Instance.GetParamInfo(data.grade);
        item = ConfItem.Get(strIndex);
        string quality=item.icon;
        ImageLoader.LoadSprite(quality, m_img);
        m_quatilyTxt.text = data.grade.ToString();
        ImageLoader.LoadSprite("icon_bg_quality00" + item.quality, GetComponent<Image>());
        m_redpoint.SetActive(data.isNew);
    }
    public void OnButtonClick()
    {
        // Empty slots have no prize, so clicks on them do nothing.
        if (data == null) return;
        PanelManager.Instance.Open<BoxDescPanel>(data);
        //读取数据
        LotteryModule.Instance.ReadPoint(data.index);
    }
}
