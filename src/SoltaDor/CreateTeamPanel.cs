/*
 * Holds the UI references of the create-team window and binds its controls to CreateTeamCtrl.
 * m_TeamPlay and m_singlePlay are the two roots the controller switches between, and the double,
 * cost and icon fields are written by its SetDouble and OnPanelShow. OnInit fills the static
 * labels and adds the listeners; OnDeInit removes the same delegates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// The attributes pair this panel with the "CreateTeam" prefab name and the CreateTeamCtrl
    /// type.
    /// </summary>
    [PrefabName("CreateTeam")]
    [PanelCtrlType(typeof(CreateTeamCtrl))]
    public class CreateTeamPanel : BasePanel
    {
        public Button m_closeBtn = null;
        public Text m_tital = null;
        public Text m_info = null;
        public Text m_defaultTeamName = null;
        public GameObject m_defaultPassword = null;
        /// <summary>
        /// Award slots that the controller passes to TaskModule.SetAwards.
        /// </summary>
        public GameObject[] m_awards;
        public Toggle m_hasPassword = null;
        public InputField m_password = null;
        public InputField m_teamName = null;
        public Button m_create = null;
        public Button m_start = null;
        public Text m_singleDouble = null;
        public GameObject m_TeamPlay;
        public GameObject m_singlePlay;
        public GameObject goGold;
        public Button m_addbtn = null;
        public Button m_reducebtn = null;
        public Button m_maxbtn = null;
        public Text m_strongcost = null;
        public Text m_yubicost = null;
        public Image imgAct;
        public Image imgGold;
        //文字内容
        public Text m_open = null;
        public Text m_teamname = null;
        public Text m_paswTxt = null;
        public Text BtnText = null;
        /// <summary>
        /// Carries its message id in an attribute instead of a SetText call in OnInit.
        /// </summary>
        [PanelTextAttr(15025)]
        public Text m_stChall = null;

        public CreateTeamPanel()
            : base()
        {
        }

        protected override void OnInit()
        {
            // Labels are set here before base.OnInit, whereas ChangeDoublePanel sets its labels in
            // OnSetText.
            SysMsgManager.SetText(m_open, 97);
            SysMsgManager.SetText(m_teamname,124);
            SysMsgManager.SetText(m_paswTxt,125);
            SysMsgManager.SetText(BtnText, 116);
            base.OnInit();
            CreateTeamCtrl mCtrl = m_ctrl as CreateTeamCtrl;
            Layer = PanelLayer.Window;
            if (m_closeBtn)
                m_closeBtn.onClick.AddListener(mCtrl.ClosePanel);
            // The toggle passes its new bool state straight to HasPassword, which enables the
            // password field or disables and clears it.
            if (m_hasPassword)
                m_hasPassword.onValueChanged.AddListener(mCtrl.HasPassword);
            if (m_create)
                m_create.onClick.AddListener(mCtrl.CreateTeam);
            // m_start only calls SingleChall, which enters without the team-name and password
            // checks of CreateTeam.
            if (m_start)
                m_start.onClick.AddListener(mCtrl.SingleChall);
            if (m_addbtn)
                m_addbtn.onClick.AddListener(mCtrl.AddDouble);
            if (m_reducebtn)
                m_reducebtn.onClick.AddListener(mCtrl.ReduceDouble);
            if (m_maxbtn)
                m_maxbtn.onClick.AddListener(mCtrl.MaxDouble);
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            // Each guard matches the one in OnInit, so a button that was skipped there is skipped
            // here too.
            CreateTeamCtrl mCtrl = m_ctrl as CreateTeamCtrl;
            if (m_closeBtn)
                m_closeBtn.onClick.RemoveListener(mCtrl.ClosePanel);
            if (m_hasPassword)
                m_hasPassword.onValueChanged.RemoveListener(mCtrl.HasPassword);
            if (m_create)
                m_create.onClick.RemoveListener(mCtrl.CreateTeam);
            if (m_start)
                m_start.onClick.RemoveListener(mCtrl.SingleChall);
            if (m_addbtn)
                m_addbtn.onClick.RemoveListener(mCtrl.AddDouble);
            if (m_reducebtn)
                m_reducebtn.onClick.RemoveListener(mCtrl.ReduceDouble);
            if (m_maxbtn)
                m_maxbtn.onClick.RemoveListener(mCtrl.MaxDouble);
        }
    }
}
