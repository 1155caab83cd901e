/*
 * Shows one number during a single-player battlefield. On show it is the stage's player object
 * count, and after that each message 2300 with a single int replaces it. The listener is added in
 * Init and removed in DeInit.
 */
using UnityEngine;
namespace SoltaDor
{
    public class SingleBattlefieldScoreCtrl : BaseCtrl
    {
        private SingleBattlefieldScorePanel m_panel;
        public SingleBattlefieldScoreCtrl()
        {
        }

        public override void Init()
        {
            base.Init();
            this.m_panel = (base.Panel as SingleBattlefieldScorePanel);
            // This listens with a single int argument, while BattlefieldScoreCtrl uses the same id
            // with two ints.
            Messenger<int>.AddListener(2300, new MessengerCallback<int>(this.OnScoreUpdate));
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<int>.RemoveListener(2300, new MessengerCallback<int>(this.OnScoreUpdate));
        }

        private void OnScoreUpdate(int num)
        {
            this.m_panel.txtNum.text = num.ToString();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            this.m_panel.txtNum.text = StageObject.Instance.PlayerObjectList.Count.ToString();
        }
    }
}
