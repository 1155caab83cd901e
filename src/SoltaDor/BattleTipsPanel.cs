/*
 * View half of the battle tip. At init it binds its DOTween animation's completion to the
 * controller's OnTweenComplete, and at deinit it unbinds it. The panel sits on the top layer and
 * exposes a write-only text and a restart hook, which the controller calls in that order.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("BattleTips")]
    [PanelCtrlType(typeof(BattleTipsCtrl))]
    public class BattleTipsPanel : BasePanel
    {
        public Text m_txt;
        public DOTweenAnimation m_tween;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as BattleTipsCtrl;
            if (m_tween != null)
            {
                // onComplete is only raised when hasOnComplete is set; with no tween assigned, the
                // controller's close-on-complete path is never reached.
                m_tween.hasOnComplete = true;
                m_tween.onComplete.AddListener(ctrl.OnTweenComplete);
            }

            Layer = PanelLayer.Top;
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            var ctrl = m_ctrl as BattleTipsCtrl;
            if (m_tween != null)
            {
                // Removes the same controller delegate added in OnInit, so a re-init does not
                // stack duplicate listeners.
                m_tween.hasOnComplete = false;
                m_tween.onComplete.RemoveListener(ctrl.OnTweenComplete);
            }
        }

        public string Tips
        {
            set
            {
                if (m_txt != null)
                    m_txt.text = value;
            }
        }

        public void RestartTween()
        {
            if (m_tween != null)
                m_tween.DORestart(false);
        }
    }
}
