/*
 * Holds the quest-detail panel's widget references for the main quest, the side quest and the
 * stage progress bar, and connects its buttons to MainTaskCtrl. OnInit adds close to
 * CloseThePanel, back-to-camp to BackCamp and the three go-on buttons to GotoMainTask; OnDeInit
 * removes exactly those listeners again. Every button is optional, and one that is not set is
 * simply not wired.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 任务详情: the main quest (title, description, rewards, stage progress bar) or a side
    /// quest, with the button that goes on.
    /// </summary>
    [PrefabName("MainTask")]
    [PanelCtrlType(typeof(MainTaskCtrl))]
    public class MainTaskPanel : BasePanel
    {
        public Button m_closeBtn;
        public Button m_goahead;
        public Button m_endbattlebtn;
        public Button m_backcamp;
        public Text m_alarm;
        public Text m_title;
        public Text m_info;
        public Text m_taskPercent;
        public GameObject m_taskbg;
        public GameObject m_taskpic;
        public GameObject[] m_awards;

        // 支线
        public GameObject m_branthbg;
        public Button m_branthGoahead;
        public Text m_branthAlarm;
        public Text m_branthtitle;
        public Text m_branthinfo;
        public Text m_branthPercent;
        public GameObject[] m_branthawards;

        // 关卡进度条
        public MeshRenderer m_bgMeshRenderer;
        public Image m_oldmapImage;
        public GameObject m_effectfire;
        public GameObject m_fengeLine;
        public GameObject m_fengeParent;
        public GameObject m_highlightpanel;
        public float m_hidetime = 1f;
        public float m_longMapTime = 2f;
        public int m_point;
        public int m_maxpoint;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as MainTaskCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.CloseThePanel);
            // The side quest's fight button goes the same way; GotoMainTask tells them apart.
            if (m_goahead != null)
                m_goahead.onClick.AddListener(ctrl.GotoMainTask);
            if (m_branthGoahead != null)
                m_branthGoahead.onClick.AddListener(ctrl.GotoMainTask);
            // Button clicks pass no arguments, so GotoMainTask cannot tell from the call itself
            // which of the three buttons fired; any difference has to come from the controller's
            // own state.
            if (m_endbattlebtn != null)
                m_endbattlebtn.onClick.AddListener(ctrl.GotoMainTask);
            if (m_backcamp != null)
                m_backcamp.onClick.AddListener(ctrl.BackCamp);
        }

        protected override void OnDeInit()
        {
            // The controller is taken before base.OnDeInit runs, and the removals below use the
            // same null checks as OnInit, so only listeners that were added get removed.
            var ctrl = m_ctrl as MainTaskCtrl;
            base.OnDeInit();
            if (m_closeBtn != null)
                m_closeBtn.onClick.RemoveListener(ctrl.CloseThePanel);
            if (m_goahead != null)
                m_goahead.onClick.RemoveListener(ctrl.GotoMainTask);
            if (m_branthGoahead != null)
                m_branthGoahead.onClick.RemoveListener(ctrl.GotoMainTask);
            if (m_endbattlebtn != null)
                m_endbattlebtn.onClick.RemoveListener(ctrl.GotoMainTask);
            if (m_backcamp != null)
                m_backcamp.onClick.RemoveListener(ctrl.BackCamp);
        }
    }
}
