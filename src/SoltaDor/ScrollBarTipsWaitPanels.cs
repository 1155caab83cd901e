/*
 * Defines small overlay panels, each paired with its controller through PanelCtrlType. The scroll
 * bar panels wire their close button straight to the controller's ClosePanel. The tips panel
 * replays a DOTween animation on every show and closes when that animation completes. The wait
 * panel shows a message and, while it stays visible, raises dialog 203 every 20 seconds of real
 * time; confirming that dialog logs out and reloads the scene. Each panel's OnInit reads m_ctrl,
 * so the controller must already be attached by then.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("ScrollBar")]
    [PanelCtrlType(typeof(ScrollBarCtrl))]
    public class ScrollBarPanel : BasePanel
    {
        public GameObject m_bg;
        public Button m_closeBtn;
        public Text m_text;
        public RectTransform m_TextRectTransform;

        public int m_textCount = 56;
        public int m_showtime = 2;
        public float m_TxtFadeTime = 0.2f;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.Top;
            var ctrl = m_ctrl as ScrollBarCtrl;
            // Unity's bool conversion treats a destroyed button as false, the same as the != null
            // test in ScrollBarPanel1.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }

        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            var ctrl = m_ctrl as ScrollBarCtrl;
            if (m_closeBtn)
            {
                // Only the same controller's ClosePanel, matched by target and method, is removed,
                // so a re-init does not stack a second listener.
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }
        }

    }

    [PrefabName("ScrollBar2")]
    [PanelCtrlType(typeof(ScrollBarCtrl1))]
    public class ScrollBarPanel1 : BasePanel
    {
        public GameObject m_bg;
        public Button m_closeBtn;
        public Text m_text;
        public RectTransform m_TextRectTransform;

        public int m_textCount = 56;
        public int m_showtime = 2;
        public float m_TxtFadeTime = 0.2f;


        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.Top;
            var ctrl = m_ctrl as ScrollBarCtrl1;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }

    public class TipsCtrl : BaseCtrl
    {
        private TipsPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = this.Panel as TipsPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            // Unlike RepNameCtrl, `as string` turns non-string data into null instead of throwing.
            ShowTips(data as string);
        }

        private void ShowTips(string text)
        {
            m_panel.Tips = text;
            // Each show replays the tween from its start, and its completion reaches
            // OnTweenComplete, which closes the panel.
            m_panel.RestartTween();
        }

        public void OnTweenComplete()
        {
            ClosePanel();
        }


    }

    [PanelCtrlType(typeof(TipsCtrl))]
    [PrefabName("Tips")]
    public class TipsPanel : BasePanel
    {
        public Text m_txt;

        public DG.Tweening.DOTweenAnimation m_tween;

        public string Tips
        {
            set
            {
                if (m_txt != null)
                {
                    m_txt.text = value;
                }
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            var ctrl = m_ctrl as TipsCtrl;
            if (m_tween != null)
            {
                // The DOTweenAnimation component only raises onComplete when hasOnComplete is set,
                // so without this the tips would never close.
                m_tween.hasOnComplete = true;
                m_tween.onComplete.AddListener(ctrl.OnTweenComplete);
            }
            Layer = PanelLayer.Top;
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            var ctrl = m_ctrl as TipsCtrl;
            if (m_tween != null)
            {
                m_tween.hasOnComplete = false;
                m_tween.onComplete.RemoveListener(ctrl.OnTweenComplete);
            }
        }

        public void RestartTween()
        {
            if (m_tween != null)
            {
                // Passing false restarts from the tween's original start values, not from where it
                // currently stands.
                m_tween.DORestart(false);
            }
        }

    }


    public class WaitCtrl : BaseCtrl
    {
        private WaitPanel m_panel;

        /// <summary>
        /// Holds the real time of the last show or the last dialog, and the 20-second window is
        /// measured from it.
        /// </summary>
        private float m_starTime = 0;

        public override void Init()
        {
            base.Init();
            m_panel = this.Panel as WaitPanel;
        }

        public override void Update()
        {
            base.Update();

            // A hidden wait panel never raises the dialog.
            if (!m_panel.Visible)
            {
                return;
            }
            // Real time ignores Time.timeScale. Example: shown at 100s, the condition holds at
            // 120s, and the window then restarts while the overlay stays up.
            if (!(Time.realtimeSinceStartup - m_starTime > 20))
            {
                return;
            }
            // The timer is reset before the dialog opens, so the next dialog comes 20 seconds
            // later instead of on every frame.
            m_starTime = Time.realtimeSinceStartup;
            PopupManager.ShowDialog(203, () =>
            {
                // Only SceneModule is null-checked, and BattleLogicModule and MainTownModel are
                // used unchecked. The logout packet is queued, when connected, before the reload
                // broadcast.
                if (SceneModule.Instance != null)
                {
                    BattleLogicModule.Instance.setFightType(msg.EFight.FightNone);
                    if (ConnectAPI.Active())
                    {
                        msg.CSLogout packet = new msg.CSLogout();
                        packet.type = msg.ELogout.LogoutActive;
                        ConnectAPI.QueuePacket(packet);
                    }
                    MainTownModel.Instance.isExit = true;
                    MainTownModel.Instance.isReRole = true;
                    Messenger.Broadcast(Modules.EGameModule.SceneReLoad);
                }
            });
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Every show restarts the 20-second window, so a reused panel does not fire at once.
            m_starTime = Time.realtimeSinceStartup;
            m_panel.Tips = data as string;
        }
    }

    [PrefabName("Wait")]
    [PanelCtrlType(typeof(WaitCtrl))]
    public class WaitPanel : BasePanel
    {
        public Text m_tips;

        public string Tips
        {
            set
            {
                if (m_tips != null)
                {
                    m_tips.text = value;
                }
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            var ctrl = m_ctrl as WaitCtrl;

            Layer = PanelLayer.Message;
        }
    }
}
