/*
 * Shows a function-unlocked notice for a DModInfo, looking up the matching ConfFunction by sn and
 * order to fill the icon and name, and hiding the Window layer canvases while open. Close clicks
 * are ignored for the first 0.3 seconds after showing. On hide, the canvases are restored and an
 * int,int message carrying sn and order is broadcast after a short scheduled delay.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniCore;
using msg;

namespace SoltaDor
{
    public class FunctionUnlockCtrl : BaseCtrl
    {
        private FunctionUnlockPanel m_panel = null;
        private DModInfo m_modInfo = null;
        private float m_showTime;

        private float m_ClickTime = 0.3f;

        public override void Init()
        {
            base.Init();

            m_panel = this.Panel as FunctionUnlockPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            m_modInfo = data as DModInfo;

            ConfFunction cfgFun = ConfFunction.Get(m_modInfo.sn, m_modInfo.order);

            ImageLoader.LoadSpriteAsync(cfgFun.icon, m_panel.imgIcon);

            m_panel.txtName.text = cfgFun.name;

            m_showTime = Time.realtimeSinceStartup;
            
            Singleton<PanelManager>.Instance.HideAllCanvas(PanelLayer.Window);
        }

        public void OnCloseClick()
        {
            // Real time is used, so the guard still counts while Time.timeScale is zero or scaled.
            if (Time.realtimeSinceStartup - m_showTime < m_ClickTime)
            {
                return;
            }

            ClosePanel();
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();

            Singleton<PanelManager>.Instance.ShowAllCanvas();

            ApplicationMgr.Get().ScheduleCallback(0.05f, false, (data) =>
            {
                Messenger<int, int>.Broadcast(1516, m_modInfo.sn, m_modInfo.order);
            });
        }
    }
}
