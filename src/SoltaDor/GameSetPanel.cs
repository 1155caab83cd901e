/*
 * Wires the settings panel's buttons and toggles to GameSetCtrl once, when the panel is
 * initialised; the controller holds what each control does. Each field may be left unset in the
 * prefab: a null button, toggle or array is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 游戏设置: player info, role switch and exit, notices, and the sub pages (audio, language)
    /// chosen by the menu buttons, plus the graphics quality toggles.
    /// </summary>
    [PrefabName("GameSet")]
    [PanelCtrlType(typeof(GameSetCtrl))]
    public class GameSetPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_name;
        public Text m_playerId;
        public Text m_spot;
        public Button m_switchRoleBtn;
        public Button m_exitBtn;
        public Button m_noticeBtn;

        /// <summary>
        /// Menu button i opens sub page i (GameSetCtrl.MianBtn).</summary>
        public Button[] m_menuBtns;
        public GameObject m_setPanel;
        public GameObject[] m_panels;
        public Button m_closeMinBtn;

        public Toggle m_musicOn;
        public Toggle m_musicOff;
        public Toggle m_audioOn;
        public Toggle m_audioOff;
        public Button[] m_selectLan;
        public Toggle[] m_graphicsQualityToggles;

        protected override void OnInit()
        {
            base.OnInit();
            // The controller is taken once here and captured by every listener below.
            var ctrl = m_ctrl as GameSetCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            if (m_switchRoleBtn != null)
                m_switchRoleBtn.onClick.AddListener(ctrl.SwitchRole);
            if (m_exitBtn != null)
                m_exitBtn.onClick.AddListener(ctrl.GameExit);
            if (m_noticeBtn != null)
                m_noticeBtn.onClick.AddListener(ctrl.OpenNotice);
            if (m_closeMinBtn != null)
                m_closeMinBtn.onClick.AddListener(ctrl.CloseMinPanel);
            // A null array makes the loop condition false at once, so no menu listeners are added.
            for (int i = 0; m_menuBtns != null && i < m_menuBtns.Length; i++)
            {
                // Each lambda captures its own copy of i; capturing i itself would share one
                // variable, and with three buttons every click would call MianBtn(3).
                int index = i;
                m_menuBtns[i].onClick.AddListener(() => ctrl.MianBtn(index));
            }
            for (int i = 0; m_selectLan != null && i < m_selectLan.Length; i++)
            {
                int index = i;
                // Language button i selects language i, using the same per-iteration copy.
                m_selectLan[i].onClick.AddListener(() => ctrl.SetLan(index));
            }
            // The on toggles carry the switch; their off partners share a toggle group.
            if (m_musicOn != null)
                m_musicOn.onValueChanged.AddListener(ctrl.MusicToggle);
            if (m_audioOn != null)
                m_audioOn.onValueChanged.AddListener(ctrl.AudioToggle);
            for (int i = 0; m_graphicsQualityToggles != null && i < m_graphicsQualityToggles.Length; i++)
            {
                // All quality toggles share one handler, which receives only the new on/off value,
                // not which toggle changed.
                m_graphicsQualityToggles[i].onValueChanged.AddListener(ctrl.OnGraphicsQualityChanged);
            }
        }
    }
}
