/*
 * Holds the view for the level-up popup: the level label and the DOTween animation whose
 * completion drives the controller.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(LevelUpCtrl))]
    [PrefabName("LevelUp")]
    public class LevelUpPanel : BasePanel
    {
        public Text m_levelLb;
        public DOTweenAnimation m_tween;

        protected override void OnInit()
        {
            base.OnInit();

            LevelUpCtrl ctrl = m_ctrl as LevelUpCtrl;
            //动画结束事件
            if (m_tween != null)
            {
                // Each time the tween finishes it calls OnTweenComplete, which shows the next
                // level or closes the panel; without a tween nothing is registered.
                m_tween.hasOnComplete = true;
                m_tween.onComplete.AddListener(ctrl.OnTweenComplete);
            }

            Layer = PanelLayer.Message;
        }

        public void RestartTween()
        {
            if (m_tween != null)
            {
                m_tween.DORestart(false);
            }
        }
    }
}
