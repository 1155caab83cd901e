/*
 * Controller for the reconnect-wait panel: Init fills the panel's tip from system message 15038,
 * and each show schedules a team-fight reconnect half a second later.
 */
namespace SoltaDor
{
#pragma warning disable 0414
    public class WaitFightReconnectCtrl : BaseCtrl
    {
        private WaitFightReconnectPanel m_panel;

        public override void Init()
        {
            base.Init();
            // The as-cast gives null for any other panel type, and then the next line throws.
            m_panel = Panel as WaitFightReconnectPanel;
            m_panel.m_tips.text = SysMsgManager.GetMsg(15038);
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            UniCore.ApplicationMgr.Get().ScheduleCallback(0.5f, false, (a) =>
            {
                GameCenterModule.Instance.TeamFightReconnect();
            });
        }
    }
#pragma warning restore 0414
}
