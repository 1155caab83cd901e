/*
 * MedalBrowsePanel and MedalBrowseCtrl form a sub-window pair that lists every cloak
 * configuration. The panel binds its optional close button to the controller and sets its title
 * text. Each time the panel is shown, the controller refills the list from MedalModel.
 */
using msg;
using System.Collections.Generic;
using UnityEngine.UI;

namespace SoltaDor
{

    /// <summary>
    /// 勋章浏览，所有勋章的页面
    /// </summary>
    [PanelCtrlType(typeof(MedalBrowseCtrl))]
    [PrefabName("MedalBrowse")]
    public class MedalBrowsePanel : BasePanel
    {
        public Button m_closeBtn;
        public UIList m_list;
        public Text m_title;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.SubWindow;
            var ctrl = m_ctrl as MedalBrowseCtrl;
            // The close button is optional in the prefab, so a missing one leaves the panel
            // closable only by other means.
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);

            }
        }

        public override void OnSetText()
        {
            base.OnSetText();
            SysMsgManager.SetText(m_title, 18003);
        }
    }

    /// <summary>
    /// 勋章浏览
    /// </summary>
    public class MedalBrowseCtrl : BaseCtrl
    {
        MedalBrowsePanel m_panel;

        public MedalBrowseCtrl()
        {

        }

        public override void Init()
        {
            base.Init();
            // The typed panel is cached once at Init, and OnPanelShow relies on it.
            this.m_panel = base.Panel as MedalBrowsePanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // The list is rebuilt on every show, so it reflects the model's cloak list at that
            // moment.
            List<ConfCloakTransform> all = MedalModel.Instance.GetAllCloak();
            m_panel.m_list.UpdateData(all);
        }
    }


}
