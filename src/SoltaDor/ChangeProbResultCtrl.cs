using msg;

namespace SoltaDor
{
    /// <summary>
    /// Result of a refine (EquipChangeProbCtrl): the bonus prop given up and the new one. Restore
    /// (CSEquipRefineRegain) asks the server to put the old prop back on the refined worn piece.
    /// </summary>
    public class ChangeProbResultCtrl : BaseCtrl
    {
        private ChangeProbResultPanel m_panel;
        private EquipRefineShowData m_data;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as ChangeProbResultPanel;
            m_panel.Layer = PanelLayer.SubWindow;
        }

        /// <summary>
        /// data is an EquipRefineShowData; the new prop is the reply's first basicProp.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_data = data as EquipRefineShowData;
            if (m_data == null)
            {
                return;
            }
            ConfItem cfg = ConfItem.Get(m_data.itemSn);
            if (cfg == null)
            {
                return;
            }
            m_panel.equipProp.Init(m_data.selectProp, cfg.equipPart, cfg.lvNeed, string.Empty, cfg.quality);
            if (m_data.resp.basicProp.Count > 0)
            {
                m_panel.newEquipProp.Init(m_data.resp.basicProp[0], cfg.equipPart, cfg.lvNeed, string.Empty, cfg.quality);
            }
            // Only a prop that was given up can be restored; a blank slot had nothing to lose.
            if (m_panel.layRev != null)
            {
                m_panel.layRev.SetActive(m_data.selectProp.value > 0);
            }
        }

        public void OnCloseClick()
        {
            ClosePanel();
        }

        public void OnRevClick()
        {
            if (m_data == null)
            {
                return;
            }
            ConfItem cfg = ConfItem.Get(m_data.itemSn);
            DItem item = cfg != null ? EquipModel.Instance.GetBodyEquip(cfg.equipPart) : null;
            if (item != null)
            {
                CSEquipRefineRegain req = new CSEquipRefineRegain();
                req.itemId = item.itemId;
                ConnectAPI.QueuePacket(req);
            }
            ClosePanel();
        }
    }
}
