using msg;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Shows one currency of the player: its item icon and the amount held. Reset redraws it for
    /// the current moneyType.
    /// </summary>
    public class CurrencyItem : MonoBehaviour
    {
        public EMoney moneyType;
        public Image imgIcon;
        public Text labNum;

        public void Reset()
        {
            ConfItem cfg = ConfItem.Get((int)moneyType);
            if (imgIcon != null && cfg != null)
            {
                ImageLoader.LoadSprite(cfg.icon, imgIcon);
            }
            if (labNum != null)
            {
                labNum.text = StringUtils.FormatNumber(CommonUtils.GetMoney(moneyType));
            }
        }
    }
}
