/*
 * Shows the result of a single-player battlefield in two steps. On show, it sets victory or defeat
 * from the stage status and fills a placement text from PVPLogic.MyScore, while the result block
 * stays hidden. The first button press reveals that block and relabels the button. The second
 * press re-enters the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
    public class SingleBattlefieldResultCtrl : BaseCtrl
    {
        private SingleBattlefieldResultPanel m_panel;

        public SingleBattlefieldResultCtrl()
        {
        }

        public override void Init()
        {
            base.Init();
            this.m_panel = (base.Panel as SingleBattlefieldResultPanel);
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // The stage logic is cast to PVPLogic, and its MyScore is formatted into the placement
            // text below.
            PVPLogic pVPLogic = StageObject.Instance.Logic as PVPLogic;
            this.m_panel.goResult.SetActive(false);
            // A status that is neither Victory nor Defeat leaves both objects hidden.
            this.m_panel.goVictory.SetActive(StageObject.Instance.Status == StageStatus.Victory);
            this.m_panel.goDefeat.SetActive(StageObject.Instance.Status == StageStatus.Defeat);
            this.m_panel.txtResult.text = string.Format("你获得第{0}名", pVPLogic.MyScore);
        }

        public void OnBtnClick()
        {
            // goResult's active state records which of the two steps the button is on.
            if (this.m_panel.goResult.activeSelf)
            {
                PublicSceneModule.Instance.GotoScene(PublicSceneModule.Instance.CurScene.sn, true);
                return;
            }
            this.m_panel.goResult.SetActive(true);
            this.m_panel.m_closeBtn.GetComponentInChildren<Text>().text = "退  出";
        }

    }
}
