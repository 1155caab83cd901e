/*
 * View for the box-opening scene, loaded from the OpenBox prefab with OpenBoxCtrl as its
 * controller. OnInit sets the AboveWindow layer and hooks an assigned close button to ClosePanel.
 * The model field is what the controller loads and animates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 这是开启宝箱界面
    /// </summary>
    [PanelCtrlType(typeof(OpenBoxCtrl))]
    [PrefabName("OpenBox")]
    public class OpenBoxPanel : BasePanel
    {
		public Button m_closeBtn;
        public UIModel model;
        
        protected override void OnInit()
        {
             base.OnInit();
             Layer = PanelLayer.AboveWindow;
             var ctrl = m_ctrl as OpenBoxCtrl;
             if (m_closeBtn != null)
             {
                 m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
             }
        }
    }
}
