/*
 * Holds the UI references of the double-change panel and connects its buttons to ChangeDoubleCtrl,
 * which does all the calculation. OnInit adds the listeners and OnDeInit removes the same
 * method-group delegates, so the two lists must be kept in step when a button is added or removed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// The attributes pair this panel with the "ChangeDouble" prefab name and the ChangeDoubleCtrl
    /// type.
    /// </summary>
    [PrefabName("ChangeDouble")]
    [PanelCtrlType(typeof(ChangeDoubleCtrl))]
    public class ChangeDoublePanel : BasePanel
    {
        public Button m_closeBtn = null;
        public Button m_addbtn = null;
        public Button m_reducebtn = null;
        public Button m_maxbtn = null;
        public Text m_totalDouble = null;
        public Text m_redouble = null;
        public Text m_strongcost = null;
        public Text m_yubicost = null;
        public Button m_confirm = null;
        public Image imgAct;
        public Image imgGold;
              

        /// <summary>
        /// These labels are filled from message ids in OnSetText; m_max receives no text there.
        /// </summary>
        public Text m_title = null;
        public Text m_mydouble = null;
        public Text m_alldouble = null;
        public Text m_max = null;
        public Text m_comfirm = null;

        public ChangeDoublePanel()
            : base()
        {
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Uses the AboveWindow layer, while CreateTeamPanel uses Window.
            Layer = PanelLayer.AboveWindow;
            ChangeDoubleCtrl mCtrl = m_ctrl as ChangeDoubleCtrl;
            // Each check uses Unity's object truth test, so an unassigned or destroyed button is
            // skipped instead of throwing.
            if (m_closeBtn)
                m_closeBtn.onClick.AddListener(mCtrl.ClosePanel);
            if (m_addbtn)
                m_addbtn.onClick.AddListener(mCtrl.AddDouble);
            if (m_reducebtn)
                m_reducebtn.onClick.AddListener(mCtrl.ReduceDouble);
            if (m_confirm)
                m_confirm.onClick.AddListener(mCtrl.Comfirm);
            if (m_maxbtn)
                m_maxbtn.onClick.AddListener(mCtrl.MaxDouble);
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            ChangeDoubleCtrl mCtrl = m_ctrl as ChangeDoubleCtrl;
            // RemoveListener matches by delegate equality, and a new method-group delegate on the
            // same controller instance compares equal, so these calls undo the additions made in
            // OnInit.
            if (m_closeBtn)
                m_closeBtn.onClick.RemoveListener(mCtrl.ClosePanel);
            if (m_addbtn)
                m_addbtn.onClick.RemoveListener(mCtrl.AddDouble);
            if (m_reducebtn)
                m_reducebtn.onClick.RemoveListener(mCtrl.ReduceDouble);
            if (m_confirm)
                m_confirm.onClick.RemoveListener(mCtrl.Comfirm);
            if (m_maxbtn)
                m_maxbtn.onClick.RemoveListener(mCtrl.MaxDouble);
        }

        public override void OnSetText()
        {
            base.OnSetText();
            SysMsgManager.SetText(m_comfirm, 139);
            SysMsgManager.SetText(m_title, 92);
            SysMsgManager.SetText(m_mydouble, 93);
            SysMsgManager.SetText(m_alldouble, 94);
        }
    }
}
