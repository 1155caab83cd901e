/*
 * A popup that shows a newly obtained cloak section's name and icon. On every show the controller
 * disables the close button, and the panel re-enables it half a second later through a delayed
 * Invoke, which keeps an immediate tap from dismissing it. Closing advances the guide when one is
 * running. Hiding then opens the horse panel if a horse is pending and closes the point panel if
 * it is open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 勋章网络返回后的界面;
    /// </summary>
    [PrefabName("MedalGet")]
    [PanelCtrlType(typeof(MedalGetCtrl))]
    public class MedalGetPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_txt;
        public Image m_img;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as MedalGetCtrl;
            Layer = PanelLayer.SecWindow;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);

            }
        }
        public void SetBtnEnable() //网络回来后使用;
        {
            // Invoke looks the method up by its name string, so renaming SetBtn would silently
            // stop the button from re-enabling.
            Invoke("SetBtn", 0.5f);
        }

        private void SetBtn()
        {
            m_closeBtn.enabled = true;
        }
    }


    public class MedalGetCtrl : BaseCtrl
    {
        MedalGetPanel m_panel;

        public MedalGetCtrl()
        {
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as MedalGetPanel;

        }

        public override void DeInit()
        {
            base.DeInit();
        }
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Turning off the Button component blocks clicks until SetBtn runs, 0.5 seconds later.
            m_panel.m_closeBtn.enabled = false;
            m_panel.SetBtnEnable();
            var _cloak = data as ConfCloakSection;
            // Null or non-section data still gets the delayed button re-enable, but the text and
            // image keep whatever they last showed.
            if (_cloak == null)
                return;
            m_panel.m_txt.text = _cloak.name;
            ImageLoader.LoadSprite(_cloak.icon, m_panel.m_img);
        }

        internal void OnCloseClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(4, (int)SoltaDor.GuideTrigger.Close);
            }
            ClosePanel();
        }

        /// <summary>
        /// 关闭界面解锁马匹
        /// </summary>
        public override void OnPanelHide()
        {
            base.OnPanelHide();
            // A positive UnLockHorseSn means a horse is waiting, so the horse popup opens once
            // this one hides.
            if (HorseModel.Instance.UnLockHorseSn > 0)
                Singleton<PanelManager>.Instance.Open<HorseGetPanel>();
            // Closing the point panel and broadcasting OnPlayIng makes MedalMainCtrl run
            // RefreshInfo and redraw the main medal screen.
            if (Singleton<PanelManager>.Instance.IsPanelOpen<MedalPointPanel>())
            {
                Singleton<PanelManager>.Instance.Close<MedalPointPanel>();
                Messenger.Broadcast(MessageName.OnPlayIng);
            }
        }
    }
}
