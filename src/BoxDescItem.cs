/*
 * Shows one DProduce row: icon and name come from ConfItem by sn, and the count reads "x" plus
 * num, or "x1" when num is zero or less.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;
using SoltaDor;

public class BoxDescItem : UIListItem
{
    public Image img;
    public Text info;
    public Text m_count;
    public override void UpdateData(object data)
    {
        DProduce p = data as DProduce;
        ConfItem ci = ConfItem.Get(p.sn);
        ImageLoader.LoadSprite(ci.icon, img);
        info.text = ci.name;
        int count = p.num > 0 ? p.num : 1;
        m_count.text = "x" + count;
    }
}
