/*
 * Controls a short battle tip. On show, it puts the passed string into the panel and restarts the
 * panel's tween. When the tween completes, the panel calls back here to close itself.
 */
namespace SoltaDor
{
    public class BattleTipsCtrl : BaseCtrl
    {
        private BattleTipsPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as BattleTipsPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Data that is not a string becomes null, which the panel writes as the text.
            ShowTips(data as string);
        }

        private void ShowTips(string text)
        {
            m_panel.Tips = text;
            m_panel.RestartTween();
        }

        public void OnTweenComplete()
        {
            ClosePanel();
        }
    }
}
