/*
 * Shows one property row with icon, name and value. It accepts either a bare DPropValue or an
 * AttrAddData, and the latter appends a green "+n" bonus.
 */
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// Pairs a property value with a bonus shown next to it.
    /// </summary>
    public class AttrAddData
    {
        public DPropValue prop;
        public int addVal;
    }

    // 注意：继承于UIListItem
    public class AttrListItem : UIListItem
    {
        public Image imgType;
        public Text txtType;
        public Text txtVal;

        private DPropValue m_propVal;
        private AttrAddData m_Data;
        /// <summary>
        /// data must be one of the two types, otherwise m_propVal from the previous call is reused.
        /// A bare DPropValue clears m_Data so an old bonus is not shown.
        /// </summary>
        public override void UpdateData(object data)
        {
            if (data is DPropValue)
            {
                m_propVal = data as DPropValue;
                if (m_propVal == null)
                {
                    return;
                }
            }
            if (data is AttrAddData)
            {
                m_Data = data as AttrAddData;
                if (m_Data == null)
                {
                    return;
                }
                m_propVal = m_Data.prop;
            }
            else
            {
                m_Data = null;
            }
            EProp enumType = m_propVal.type;
            
            ConfProp conf = ConfProp.Get(enumType.ToString());
            if (conf != null)
            {
                ImageLoader.LoadSprite(conf.icon, imgType);
                txtType.text = conf.name;
            }
            
            txtVal.text = string.Empty;
            // A value of zero or less leaves the value text empty. With value 10 and addVal 5 the
            // text becomes "10" followed by a green "+5" rich-text tag.
            if (m_propVal.value > 0)
                txtVal.text = m_propVal.value.ToString();
            
            if(m_Data!=null&&m_Data.addVal>0)
            {
                txtVal.text = txtVal.text + " <color=#469D25>" + "+" + m_Data.addVal + "</color>";
            }
        }
    }
}
