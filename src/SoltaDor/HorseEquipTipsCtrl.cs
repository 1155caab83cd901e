/*
 * Shows a tooltip for one horse equipment piece: either one equipped in a slot (item, which
 * carries a level) or one from the bag (dItem, shown at level 0). OnPanelShow reads the passed
 * HorseEquipItemData and looks up the item and level-up configs. It then fills in the name, score,
 * icons and attributes scaled by that level. When a horse is attached, the button group and red
 * dots appear. The two buttons close this tip and open either the upgrade panel or the
 * better-equipment selector, passing on the same data object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class HorseEquipTipsCtrl : BaseCtrl
    {
        private HorseEquipTipsPanel m_panel;
        private HorseEquipItemData m_Data;
        private ConfItem m_cfgItem;

        public override void Init()
        {
            base.Init();
            // Cached cast of the base Panel; every later method writes widgets through it.
            m_panel = Panel as HorseEquipTipsPanel;
            // This tip can be opened from the material rows inside the upgrade panel, so it is
            // given its own layer.
            m_panel.Layer = PanelLayer.AboveWindow;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            m_Data = data as HorseEquipItemData;

            ConfHorseEquipLevelUp confLv = null;
            if (m_Data.item != null)
            {
                // An equipped piece scales by its own level row.
                confLv = ConfHorseEquipLevelUp.Get(m_Data.item.level);
                m_cfgItem = ConfItem.Get(m_Data.item.itemSn);
            }
            else if (m_Data.dItem != null)
            {
                // A bag piece has no level, so it always uses the level-0 row.
                confLv = ConfHorseEquipLevelUp.Get(0);
                m_cfgItem = ConfItem.Get(m_Data.dItem.itemSn);
            }

            // 文字
            m_panel.txtName.text = m_cfgItem.name;
            // element is 1-based: element 1 reads horseEquipName[0].
            m_panel.txtHorseName.text = GlobalParamConfig.horseEquipName[m_cfgItem.element - 1];
            if (m_Data.item != null && m_Data.item.level > 0)
            {
                m_panel.txtName.text += "+" + m_Data.item.level;
            }
            // The score is the quality's base grade scaled by gradeParam in ten-thousandths. For
            // example, base 200 with gradeParam 2500 gives 200 * 12500 / 10000 = 250.
            m_panel.txtScore.text = (GlobalParamConfig.horseEquipGarde[m_cfgItem.quality - 1] * (confLv.gradeParam + 10000) / 10000).ToString();

            // 图标
            ImageLoader.LoadSpriteAsync(m_cfgItem.icon, m_panel.imgIcon);
            ImageLoader.LoadSpriteAsync("icon_dragon_bg00" + m_cfgItem.quality, m_panel.imgQuality);

            // 属性
            List<EquipProbData> lstAttr = new List<EquipProbData>();
            // addition is also in ten-thousandths. For example, addition 5000 gives rate 1.5, so a
            // base value of 100 shows as 150; the int cast drops any fraction.
            float rate = (1f * (confLv.addition + 10000) / 10000);
            for (int i = 0; i < m_cfgItem.confItemsub.Length; i++)
            {
                msg.DPropValue att = new msg.DPropValue();
                var sub = m_cfgItem.confItemsub[i];
                att.type = UniCore.EnumUtils.Parse<msg.EProp>(sub.basicPropType);
                att.value = (int)(sub.basicPropValue * rate);
                lstAttr.Add(new EquipProbData(att, 0));
            }
            m_panel.lstAttrs.UpdateData(lstAttr);

            // btns
            m_panel.goBtns.gameObject.SetActive(m_Data.horse != null);
            m_panel.goEffect.SetActive(m_Data.hasBetter);

            // red
            if (m_Data.horse != null)
            {
                // The red dots use the same horse and equipped item as the buttons they sit on, so
                // they only update while a horse is present.
                m_panel.goBetterRed.SetActive(HorseModel.Instance.IsHorseEquipCanChangeBatter(m_Data.horse.horseSn, m_Data.item));
                m_panel.goUpgradeRed.SetActive(HorseModel.Instance.IsHorseEquipCanUp(m_Data.horse.horseSn, m_Data.item));
            }

        }

        /// <summary>
        /// Reached only through the buttons, so horse is set. Without an equipped item there is
        /// nothing to upgrade and this returns. At the level cap this stops
        /// with a tip and the panel stays open.
        /// </summary>
        public void OnUpgradeClick()
        {
            // The guide is notified before any check, so it advances even when the click ends in a
            // tip.
            if (GuideManager.Instance.isInGuide)
            {
                GuideManager.Instance.PlayNext((int)GuideType.HORSE, 9);
            }

            if (m_Data.item == null)
            {
                return;
            }

            var horse = ConfHorse.Get(m_Data.horse.horseSn);
            if (m_Data.item.level >= horse.equipLevelLimit)
            {
                PopupManager.ShowTips(19001);
                return;
            }

            // This tip is closed before the upgrade panel opens, and the upgrade panel receives
            // the same m_Data object.
            ClosePanel();

            PanelManager.Instance.Open<HorseEquipUpgradePanel>(m_Data);
        }

        public void OnSelectBetterClick()
        {
            if (GuideManager.Instance.isInGuide)
            {
                // Two guide steps are signalled in turn, step 6 then step 3.
                GuideManager.Instance.PlayNext((int)GuideType.HORSE, 6);
                GuideManager.Instance.PlayNext((int)GuideType.HORSE, 3);
            }

            if (!HasBetterEquip())
            {
                PopupManager.ShowTips(18043);
                return;
            }

            ClosePanel();
            PanelManager.Instance.Open<SelectHorseEquipsPanel>(m_Data);
        }

        /// <summary>
        /// Returns true when any owned equipment matches the horse's element and this slot's part,
        /// stays within the horse's quality cap, and beats the equipped quality. With nothing
        /// equipped, the baseline is 0, so any match counts. For example, if equipped quality is 2
        /// and the cap is 4, a matching quality-3 piece returns true, while a quality-5 piece is
        /// skipped.
        /// </summary>
        private bool HasBetterEquip()
        {
            int quality = 0;
            if (m_Data.item != null)
            {
                var conf = ConfItem.Get(m_Data.item.itemSn);
                if (conf != null)
                {
                    quality = conf.quality;
                }
            }

            var lst = HorseModel.Instance.GetAllEquips();
            var confHorse = ConfHorse.Get(m_Data.horse.horseSn);
            for (int i = 0; i < lst.Count; i++)
            {
                var item = lst[i];
                var conf = ConfItem.Get(item.itemSn);

                // 品阶限制
                if (conf.quality > confHorse.equipQualityLimit)
                    continue;

                if (conf.element == confHorse.elementType && conf.horseEquipPart == m_Data.point && conf.quality > quality)
                {
                    return true;
                }
            }

            return false;
        }
    }

}
