/*
 * Binds one material row of the upgrade list. UpdateData shows an owned stack's name, exp per
 * piece and stock, and resets the chosen count to 0. The add, reduce and max buttons keep
 * selectedCount within 0..stock and broadcast OnHorseEquipUpgradeSelected so the upgrade
 * controller re-sums exp. The controller also reads and writes selectedCount, m_dItem and
 * m_cfgItem directly. Tapping the item opens its tooltip as a bag item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class HorseEquipUpgradeItem : UIListItem
    {
        public Button btnItem;
        public Button btnAdd;
        public Button btnReduce;
        public Button btnMax;
        public Image imgIcon;
        public Image imgQuality;
        public Text txtName;
        public Text txtExpTitle;
        public Text txtAddExp;
        public Text txtNum;
        public Text txtTTLNum;

        /// <summary>
        /// Pieces of this stack chosen as material.
        /// </summary>
        [HideInInspector]
        public int selectedCount;

        [HideInInspector]
        public msg.DItem m_dItem;

        [HideInInspector]
        public ConfItem m_cfgItem;

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            txtExpTitle.text = SysMsgManager.GetMsg(25020) + ":";

            btnAdd.onClick.AddListener(OnAddClick);
            btnReduce.onClick.AddListener(OnReduceClick);
            btnMax.onClick.AddListener(OnMaxClick);
            btnItem.onClick.AddListener(OnItemClick);
        }

        private void OnItemClick()
        {
            // The item is passed as dItem with no horse, so the tooltip shows level-0 values and
            // hides its buttons.
            HorseEquipItemData data = new HorseEquipItemData();
            data.dItem = m_dItem;
            data.ShowType = HorseEquipShowType.Packages;
            PanelManager.Instance.Open<HorseEquipTipsPanel>(data);
        }
        private void OnMaxClick()
        {
            selectedCount = m_dItem.num;
            SetTextNum();
        }
        private void OnReduceClick()
        {
            // Decrements, then clamps: at 0 the count stays 0 but still broadcasts.
            selectedCount--;
            if (selectedCount < 0)
            {
                selectedCount = 0;
            }
            SetTextNum();
        }

        private void OnAddClick()
        {
            // Increments, then clamps to the stock held in m_dItem.num.
            selectedCount++;
            if (selectedCount > m_dItem.num)
            {
                selectedCount = m_dItem.num;
            }
            SetTextNum();
        }

        private void SetTextNum()
        {
            txtNum.text = selectedCount.ToString();

            // 通知upgrade强化选中道具
            Messenger.Broadcast(EventName.OnHorseEquipUpgradeSelected);
        }

        public override void UpdateData(object data)
        {
            m_dItem = data as msg.DItem;

            selectedCount = 0;
            txtNum.text = selectedCount.ToString();

            m_cfgItem = ConfItem.Get(m_dItem.itemSn);
            txtName.text = m_cfgItem.name;
            txtAddExp.text = "+" + m_cfgItem.devourExp;
            ImageLoader.LoadSpriteAsync(m_cfgItem.icon, imgIcon);
            txtTTLNum.text = m_dItem.num.ToString();
            ImageLoader.LoadSpriteAsync("icon_dragon_bg00" + m_cfgItem.quality, imgQuality);
        }


    }

}
