/*
 * Backs a simple second-layer window that shows a title and a description, with an optional close
 * button wired to its controller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 通用描述: a title and a description from CommonDescData.
    /// </summary>
    [PrefabName("CommonDesc")]
    [PanelCtrlType(typeof(CommonDescCtrl))]
    public class CommonDescPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_title;
        public Text m_desc;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as CommonDescCtrl;
            // The close button is optional on the prefab, so wiring and unwiring are both skipped
            // when it is absent.
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            // Set during init so the panel opens on the secondary window layer.
            Layer = PanelLayer.SecWindow;
        }

        protected override void OnDeInit()
        {
            var ctrl = m_ctrl as CommonDescCtrl;
            base.OnDeInit();
            if (m_closeBtn != null)
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
        }
    }
}
