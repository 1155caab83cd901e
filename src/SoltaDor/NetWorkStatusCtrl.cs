/*
 * Shows a network-status icon on the Desktop layer, choosing one of two sprites from the integer
 * passed when the panel opens.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor {
    [PanelCtrlType(typeof(NetWorkStatusCtrl))]
    [PrefabName("NetWorkStatus")]
    public class NetWorkStatusPanel : BasePanel {
        public Image imgStatus;

        protected override void OnInit() {
            base.OnInit();
            NetWorkStatusCtrl netWorkStatusCtrl = this.m_ctrl as NetWorkStatusCtrl;
        }
    }

    public class NetWorkStatusCtrl : BaseCtrl {
        private NetWorkStatusPanel m_panel;

        public override void Init() {
            base.Init();
            m_panel = (this.Panel as NetWorkStatusPanel);
            m_panel.Layer = PanelLayer.Desktop;
        }

        public override void DeInit() {
            base.DeInit();
        }

        public override void OnPanelShow(object data) {
            base.OnPanelShow(data);
            // data must be a boxed int; unboxing throws on null or any other type. Values below
            // 450 pick the second icon, so 300 gives wifi002 while 450 gives wifi001.
            int num = (int)data;
            string path = "ui_icon_wifi001";
            if (num < 450) {
                path = "ui_icon_wifi002";
            }
            ImageLoader.LoadSprite(path, m_panel.imgStatus, false);
        }
    }
}
