using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// One reward row of RepOverPanel (an Itemdata). Rows fade in one after another in display
    /// order (id), half a second apart.
    /// </summary>
    public class RepEnd : UIListItem
    {
        public Image imgIcon;
        public Text labName;
        public Text labNum;
        public CanvasGroup m_cg;

        public override void UpdateData(object data)
        {
            Itemdata item = data as Itemdata;
            if (item == null)
            {
                return;
            }
            ImageLoader.LoadSprite(item.icon, imgIcon);
            labName.text = item.name;
            ConfItem conf = ConfItem.Get(item.sn);
            if (conf != null)
            {
                labName.color = QualityConst.GetColor(conf.quality);
            }
            labNum.text = "x" + item.count;
            CancelInvoke("Show");
            Invoke("Show", item.id * 0.5f);
        }

        /// <summary>
        /// Hidden until the next fill shows it again.
        /// </summary>
        public void Hide()
        {
            CancelInvoke("Show");
            m_cg.alpha = 0f;
        }

        private void Show()
        {
            m_cg.DOFade(1f, 0.5f);
        }
    }
}
