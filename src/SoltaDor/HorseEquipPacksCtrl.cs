/*
 * Lists all horse equipment from HorseModel in a grid, redrawing when the panel opens and whenever
 * EquipInfo is broadcast while it is visible. The grid grows by cloning its first cell until there
 * is one per item and never shrinks; spare cells are given null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    public class HorseEquipPacksCtrl : BaseCtrl
    {
        private HorseEquipPacksPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as HorseEquipPacksPanel;
            // Removed in DeInit, so the listener lives as long as the controller.
            Messenger.AddListener(EventName.EquipInfo, OnEquipInfo);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger.RemoveListener(EventName.EquipInfo, OnEquipInfo);
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            ShowItems();
        }

        private void OnEquipInfo()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            ShowItems();
        }

        /// <summary>
        /// Fills the cells in HorseModel's order; cells past the last item show empty.
        /// </summary>
        private void ShowItems()
        {
            List<msg.DItem> items = HorseModel.Instance.GetAllEquips();
            HorseEquipItem[] cells = m_panel.m_grid.GetComponentsInChildren<HorseEquipItem>(true);
            // With no template cell nothing can be cloned or shown.
            if (cells.Length == 0)
            {
                return;
            }
            // E.g. 8 cells and 11 items clone 3 more.
            for (int i = cells.Length; i < items.Count; i++)
            {
                GameObject go = Object.Instantiate(cells[0].gameObject);
                go.transform.SetParent(m_panel.m_grid, false);
            }
            // Read again to include the clones; true also finds inactive cells.
            cells = m_panel.m_grid.GetComponentsInChildren<HorseEquipItem>(true);
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i].ShowByItem(i < items.Count ? items[i] : null);
            }
        }
    }
}
