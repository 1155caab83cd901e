/*
 * Keeps the equipment screen in step with EquipModel: it draws the worn pieces and the bag when
 * the panel opens, and again when the model's bag or body update event arrives while the panel is
 * visible. Each cell gets the item's config, the shared click handler and an EquipShowData
 * recording whether the piece came from the body or the bag; that data is what EquipDetailPanel
 * opens with. Listeners are added in Init and removed in DeInit, so they live as long as the
 * controller.
 */
using System.Collections.Generic;
using msg;
using UnityEngine;

namespace SoltaDor
{
    public class EquipMainCtrl : BaseCtrl
    {
        private EquipMainPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as EquipMainPanel;
            Messenger.AddListener((int)EquipEvent.EquipBagUpdate, OnBagUpdate);
            Messenger.AddListener((int)EquipEvent.EquipBodyUpdate, OnBodyUpdate);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger.RemoveListener((int)EquipEvent.EquipBagUpdate, OnBagUpdate);
            Messenger.RemoveListener((int)EquipEvent.EquipBodyUpdate, OnBodyUpdate);
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            ShowBody();
            ShowBag();
        }

        private void OnBagUpdate()
        {
            // A hidden panel skips the redraw; the next OnPanelShow redraws everything anyway.
            if (!m_panel.Visible)
            {
                return;
            }
            ShowBag();
        }

        /// <summary>
        /// The bag's tips compare with the worn pieces, so both are redrawn.
        /// </summary>
        private void OnBodyUpdate()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            ShowBody();
            ShowBag();
        }

        private void ShowBody()
        {
            for (int i = 0; i < m_panel.bodyItems.Length; i++)
            {
                // Cell i asks for i + 1, so body slots are counted from 1.
                DItem item = EquipModel.Instance.GetBodyEquip(i + 1);
                if (item == null)
                {
                    // An empty slot clears the cell with nulls instead of hiding it.
                    m_panel.bodyItems[i].Init(null, null, null, null);
                    continue;
                }
                m_panel.bodyItems[i].Init(ConfItem.Get(item.itemSn), OnItemClick,
                    new EquipShowData(item, (int)eEquipDetailFrom.Body), item);
            }
        }

        /// <summary>
        /// Bag pieces in EquipModel's order; cells past the last piece show empty.
        /// </summary>
        private void ShowBag()
        {
            List<DItem> items = EquipModel.Instance.bagEquips;
            EquipItem[] cells = m_panel.bagGrid.GetComponentsInChildren<EquipItem>(true);
            // The first cell is the template for new ones; with no cells nothing is drawn and only
            // the count label is updated.
            if (cells.Length > 0)
            {
                // Clones only the shortfall: 10 cells and 13 items add 3. Cells never shrink;
                // extras are cleared below.
                for (int i = cells.Length; i < items.Count; i++)
                {
                    GameObject go = Object.Instantiate(cells[0].gameObject);
                    go.transform.SetParent(m_panel.bagGrid, false);
                }
                // Read again so the clones are included; true also finds inactive cells.
                cells = m_panel.bagGrid.GetComponentsInChildren<EquipItem>(true);
            }
            for (int i = 0; i < cells.Length; i++)
            {
                if (i >= items.Count)
                {
                    cells[i].Init(null, null, null, null);
                    continue;
                }
                DItem item = items[i];
                cells[i].Init(ConfItem.Get(item.itemSn), OnItemClick,
                    new EquipShowData(item, (int)eEquipDetailFrom.Bag), item);
            }
            if (m_panel.labBagNum != null)
            {
                // Count against the bag limit, e.g. 13 pieces show as 13/ followed by
                // maxItemEquipBagNum1.
                m_panel.labBagNum.text = items.Count + "/" + GlobalParamConfig.maxItemEquipBagNum1;
            }
        }

        private void OnItemClick(object data)
        {
            Singleton<PanelManager>.Instance.Open<EquipDetailPanel>(data);
        }

        /// <summary>
        /// Shows the set of the first worn piece that belongs to one.
        /// </summary>
        public void OnSuitClick()
        {
            List<DItem> bodyEquips = EquipModel.Instance.bodyEquips;
            for (int i = 0; i < bodyEquips.Count; i++)
            {
                // The order of bodyEquips decides which set shows when several worn pieces have
                // one; with none, nothing opens.
                if (bodyEquips[i].dEquip.suitSn > 0)
                {
                    Singleton<PanelManager>.Instance.Open<SuitTipsPanel>(bodyEquips[i]);
                    return;
                }
            }
        }
    }
}
