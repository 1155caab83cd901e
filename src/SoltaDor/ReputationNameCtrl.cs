/*
 * Shows a reputation name in a short-lived popup. Both panel types use RepNameCtrl, whose Init
 * stores the panel and puts it on the SecWindow layer. On show, the controller writes the name
 * into the name label and clears the buffs label. It then schedules ClosePanel through
 * ApplicationMgr using the panel's displayTime.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniCore;

namespace SoltaDor
{
    [PanelCtrlType(typeof(RepNameCtrl))]
    [PrefabName("RepName2")]
    public class RepName2Panel : RepNamePanel
    {
        protected override void OnInit()
        {
            base.OnInit();
        }
    }

    public class RepNameCtrl : BaseCtrl
    {
        private RepNamePanel m_panel;

        public override void Init()
        {
            base.Init();
            // The `as` cast gives null when the panel is not a RepNamePanel, and the next line
            // would then throw.
            m_panel = this.Panel as RepNamePanel;
            m_panel.Layer = PanelLayer.SecWindow;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // This is a hard cast, so any non-string argument throws InvalidCastException.
            string name = (string)data;

            m_panel.labRepName.text = name;
            m_panel.labRepBuffs.text = string.Empty;

            // Closing waits on displayTime, which defaults to 1.
            ApplicationMgr.Get().ScheduleCallback(m_panel.displayTime, false, (object de) =>
            {
                ClosePanel();
            }, null);
        }
    }

    [PrefabName("RepName")]
    [PanelCtrlType(typeof(RepNameCtrl))]
    public class RepNamePanel : BasePanel
    {
        public float displayTime = 1f;
        public Text labRepName;
        public Text labRepBuffs;

        protected override void OnInit()
        {
            base.OnInit();
        }
    }
}
