/*
 * Defines the team list view, tied by its attributes to the "TeamList" prefab and to TeamListCtrl.
 * OnInit connects each button and the scroll view to a controller method, and OnDeInit removes
 * exactly those delegates. OnSetText fills the four labels from system messages. Only components
 * assigned in the inspector are connected, since each one is checked before use.
 */
using UnityEngine.UI;
using UnityEngine;
using SoltaDor;

namespace SoltaDor
{
	[PrefabName("TeamList")]
	[PanelCtrlType(typeof(TeamListCtrl))]
	public class TeamListPanel : BasePanel 
	{
        public Button m_closeBtn;

        public Button m_refresh;

        public Button m_searchBtn;

        public InputField m_searchInput;

        public Button m_createTeam;

        public Button m_quickJoin;

        public UIList m_uilist;

        public ScrollRect m_scRect;

        public Text m_title;
        public Text m_searchTeam;
        public Text m_createTeamTxt;
        public Text m_quickJoinTxt;

        /// <summary>
        /// Hidden from the inspector; TeamListCtrl sets it on every show from the list's
        /// RectTransform.
        /// </summary>
        [HideInInspector]
        public RectTransform m_rect;

        protected override void OnInit()
        {
            base.OnInit();

            // All handlers live on the controller, so the base m_ctrl is cast once here.
            var l_ctrl = m_ctrl as TeamListCtrl;

            // A Unity object converts to false when it is unassigned or destroyed, so missing
            // buttons are skipped rather than throwing.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(l_ctrl.ClosePanel);
            }
            if(m_refresh)
            {
                m_refresh.onClick.AddListener(l_ctrl.ReFresh);
            }
            if (m_searchBtn)
            {
                m_searchBtn.onClick.AddListener(l_ctrl.SearchTeam);
            }
            if (m_createTeam)
            {
                m_createTeam.onClick.AddListener(l_ctrl.CreateTeam);
            }
            if (m_quickJoin)
            {
                m_quickJoin.onClick.AddListener(l_ctrl.QuickJoin);
            }
            if(m_scRect)
            {
                // onValueChanged fires on every change of scroll position, not only when a drag
                // ends, so DragEnd runs repeatedly while the list scrolls.
                m_scRect.onValueChanged.AddListener(l_ctrl.DragEnd);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            // RemoveListener matches delegates by target and method, so the same controller
            // methods used in OnInit detach the earlier listeners.
            var l_ctrl = m_ctrl as TeamListCtrl;

            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(l_ctrl.ClosePanel);
            }
            if (m_refresh)
            {
                m_refresh.onClick.RemoveListener(l_ctrl.ReFresh);
            }

            if (m_searchBtn)
            {
                m_searchBtn.onClick.RemoveListener(l_ctrl.SearchTeam);
            }

            if (m_createTeam)
            {
                m_createTeam.onClick.RemoveListener(l_ctrl.CreateTeam);
            }

            if (m_quickJoin)
            {
                m_quickJoin.onClick.RemoveListener(l_ctrl.QuickJoin);
            }
            if (m_scRect)
            {
                m_scRect.onValueChanged.RemoveListener(l_ctrl.DragEnd);
            }
        }

        public override void OnSetText()
        {

            SysMsgManager.SetText(m_title, SysMsgConst.LABEL_TEAM);
            SysMsgManager.SetText(m_searchTeam, SysMsgConst.LABEL_SEARCH_TEAM);
            SysMsgManager.SetText(m_createTeamTxt, SysMsgConst.LABEL_CREATE_TEAM);
            SysMsgManager.SetText(m_quickJoinTxt, SysMsgConst.LABEL_QUICK_JOIN);

        }
    }
}
