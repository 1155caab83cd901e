/*
 * Shows live team scores and remaining time during a team battle. Init subscribes to message 2300,
 * which carries my score and the enemy score, and to message 2301, which carries the current and
 * total time. DeInit removes the same handlers. Showing the panel resets both scores to 0 until
 * the next 2300 message arrives.
 */
using UnityEngine;
namespace SoltaDor
{
    public class BattlefieldScoreCtrl : BaseCtrl
    {
        private BattlefieldScorePanel m_panel;

        public BattlefieldScoreCtrl()
        {
        }

        public override void Init()
        {
            base.Init();
            this.m_panel = base.Panel as BattlefieldScorePanel;
            Messenger<int, int>.AddListener(2300, new MessengerCallback<int, int>(this.OnScoreUpdate));
            Messenger<int, int>.AddListener(2301, new MessengerCallback<int, int>(this.OnTimeUpdate));
        }

        public override void DeInit()
        {
            base.DeInit();
            // The new delegates wrap the same method on the same instance, so they compare equal
            // to the ones added in Init and remove them.
            Messenger<int, int>.RemoveListener(2300, new MessengerCallback<int, int>(this.OnScoreUpdate));
            Messenger<int, int>.RemoveListener(2301, new MessengerCallback<int, int>(this.OnTimeUpdate));
        }

        private void OnTimeUpdate(int curTime, int ttlTime)
        {
            // Remaining time is total minus current. For example, curTime 45 and ttlTime 300 pass
            // 255 to TimeToDisplay.
            int leftTime = ttlTime - curTime;
            this.m_panel.txtTime.text = CommonUtils.TimeToDisplay(leftTime);
        }

        private void OnScoreUpdate(int myScore, int enemyScore)
        {
            this.m_panel.txtScore.text = myScore.ToString();
            this.m_panel.txtScore2.text = enemyScore.ToString();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            this.OnScoreUpdate(0, 0);
        }
    }
}
