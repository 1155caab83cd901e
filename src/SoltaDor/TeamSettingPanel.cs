/*
 * Defines the team settings view, bound to the "TeamSetting" prefab and TeamSettingCtrl, shown on
 * the second window layer. OnInit connects the close button, both toggles and the change button to
 * controller methods, and OnDeInit removes the same delegates. OnSetText fills the six labels from
 * system messages.
 */
using UnityEngine.UI;
using UnityEngine;
using SoltaDor;

namespace SoltaDor
{
    [PanelCtrlType(typeof(TeamSettingCtrl))]
    [PrefabName("TeamSetting")]
    public class TeamSettingPanel : BasePanel
    {
        public Button m_closeBtn;

        public InputField m_teamName;

        public InputField m_passWord;

        public Toggle m_hasPassword;

        public Toggle m_CanBeJoin;

        /// <summary>
        /// Holds the default name that SetDone uses when m_teamName is left empty.
        /// </summary>
        public Text m_defaultTeamName;

        /// <summary>
        /// Its text is what SetDone reads to decide isQuickJoin, so it must match the public or
        /// private message.
        /// </summary>
        public Text m_CanJoinText;

        /// <summary>
        /// Shown or hidden by HasPassword to follow the password toggle.
        /// </summary>
        public GameObject m_defaultPassword;

        public Button m_change;

        public Text m_title;
        public Text m_teamnameTxt; 
        public Text m_setPaswTxt;
        public Text m_quickJoinTxt;
        public Text m_open;

        public Text m_btnTxt;

        protected override void OnInit()
        {
            base.OnInit();

            // Puts this window on the second window layer.
            Layer = PanelLayer.SecWindow;

            var l_ctrl = m_ctrl as TeamSettingCtrl;

            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(l_ctrl.ClosePanel);
            }

            if(m_hasPassword)
            {
                // Toggle listeners receive the new on/off value as their bool argument.
                m_hasPassword.onValueChanged.AddListener(l_ctrl.HasPassword);
            }

            if(m_CanBeJoin)
            {
                m_CanBeJoin.onValueChanged.AddListener(l_ctrl.CanBeJoin);
            }

            if(m_change)
            {
                // The change button submits the whole form through SetDone.
                m_change.onClick.AddListener(l_ctrl.SetDone);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            var l_ctrl = m_ctrl as TeamSettingCtrl;

            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(l_ctrl.ClosePanel);
            }

            if (m_hasPassword)
            {
                m_hasPassword.onValueChanged.RemoveListener(l_ctrl.HasPassword);
            }

            if (m_CanBeJoin)
            {
                m_CanBeJoin.onValueChanged.RemoveListener(l_ctrl.CanBeJoin);
            }

            if (m_change)
            {
                m_change.onClick.RemoveListener(l_ctrl.SetDone);
            }
        }

        public override void OnSetText()
        {

            SysMsgManager.SetText(m_title, SysMsgConst.LABEL_TEAM_SETTING);
            SysMsgManager.SetText(m_teamnameTxt, SysMsgConst.LABEL_NAME);
            SysMsgManager.SetText(m_setPaswTxt, SysMsgConst.LABEL_SETPASSWORD);
            SysMsgManager.SetText(m_quickJoinTxt, SysMsgConst.LABEL_QUICK_JOIN);
            SysMsgManager.SetText(m_open, SysMsgConst.LABEL_PUBLIC);
            SysMsgManager.SetText(m_btnTxt, SysMsgConst.LABEL_MODIFY);

        }

    }
}
