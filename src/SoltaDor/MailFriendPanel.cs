/*
 * Holds the scene references for the mail and GM chat panel and wires its buttons. OnInit attaches
 * the button handlers, mostly to MailFriendCtrl, and OnDeInit removes the same ones. Every
 * reference is checked before use except the entries of m_btns. Sending GM chat is throttled
 * through gmTalkCd: the controller clears it on send, and BackWorldBtnCD sets it again one second
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(MailFriendCtrl))]
    [PrefabName("MailFriend")]
    public class MailFriendPanel : BasePanel
    {
        public Button m_closeBtn;

        /// <summary>
        /// m_btns[0] is wired to the friend tab and m_btns[1] to the mail tab, so the array needs
        /// at least two entries. OpenCustomType also indexes m_btns and m_mainPanels by
        /// (int)MailType.
        /// </summary>
        public Transform[] m_btns;
        public Transform[] m_mainPanels;

        public UIList m_mailList;
        public MailMain m_mailMain;

        public GameObject m_noSelect;
        public GameObject m_noList;
        public GameObject m_noMail;


        [PanelTextAttr(30000)]
		public Text m_btnFriendTxt;

        [PanelTextAttr(30001)]
		public Text m_btnMailTxt;

        [PanelTextAttr(30002)]
		public Text m_inputTip;

		/*gm聊天*/
		[PanelTextAttr(30003)]
		public Text m_gmTxt;

        /// <summary>
        /// true means a send is allowed. MailFriendCtrl.OnPanelShow sets it, and
        /// MailFriendCtrl.ChatSend clears it.
        /// </summary>
        [HideInInspector]public bool gmTalkCd = false;

		[PanelTextAttr(30005)]
		public Text m_choiceTalk;
		[PanelTextAttr(30010)]
		public Text m_clickcode;
		[PanelTextAttr(17016)]
		public Text m_sendTxt;

		/*玩家好友*/
		/** 搜索框 **/
		public InputField m_searchFriend;
		[PanelTextAttr(30008)]
		public Text m_seleyouMail;
		[PanelTextAttr(30006)]
		public Text m_noMail1;
		[PanelTextAttr(30006)]
		public Text m_noMail2;

        public Button m_gmIcon;
        public Button m_search;

        //好友
        public UIList m_friendList;
        //具体聊天
        public GameObject m_MainInfo;
        public GameObject m_NoneMain;
        public Image m_friendMainIcon;
        public Text m_friendMainName;
        public Text m_friendMainInfo;


        //gm聊天
        public UIList m_chatList;
        public InputField m_chatInput;
        public Button m_chatSend;

        public ScrollRect m_rect;

        public GameObject m_mailpoint;
        public GameObject m_friendpoint;
        public GameObject m_gmPoint;
        [PanelTextAttr(30004)]
        public Text m_gmInfo;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as MailFriendCtrl;

            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }

            // Only the Button component is tested; the transform in m_btns itself is dereferenced
            // without a check.
            if (GetBtn(m_btns[0]))
            {
                GetBtn(m_btns[0]).onClick.AddListener(ctrl.OnClickFriend);
            }

            if (GetBtn(m_btns[1]))
            {
                GetBtn(m_btns[1]).onClick.AddListener(ctrl.OnClickMail);
            }

            if (m_gmIcon)
            {
                m_gmIcon.onClick.AddListener(ctrl.OnClickTalkToGm);
            }

            if (m_search)
            {
                m_search.onClick.AddListener(NeverOpen);
            }

            if(m_chatSend)
            {
                m_chatSend.onClick.AddListener(ChatSend);
            }
        
        }

        protected override void OnDeInit()
        {
            // Must mirror OnInit so that no handler is left on the buttons after the panel is torn
            // down.
            var ctrl = m_ctrl as MailFriendCtrl;

            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }

            if (GetBtn(m_btns[0]))
            {
                GetBtn(m_btns[0]).onClick.RemoveListener(ctrl.OnClickFriend);
            }

            if (GetBtn(m_btns[1]))
            {
                GetBtn(m_btns[1]).onClick.RemoveListener(ctrl.OnClickMail);
            }

            if (m_gmIcon)
            {
                m_gmIcon.onClick.RemoveListener(ctrl.OnClickTalkToGm);
            }

            if (m_search)
            {
                m_search.onClick.RemoveListener(NeverOpen);
            }

            if (m_chatSend)
            {
                m_chatSend.onClick.RemoveListener(ChatSend);
            }
           
        }

        private Button GetBtn(Transform tran)
        {
            // Returns the Button component, or null when there is none; callers test the result
            // before adding or removing a handler.
            Button btn = tran.GetComponent<Button>();
            if(btn != null)
            {
                return btn;
            }
            return null;
        }

        private void ChatSend()
        {
            // While the cooldown is closed, a tip is shown and nothing is sent.
            if(!gmTalkCd)
            {
                PopupManager.ShowTips(17002);
                return;
            }
            var ctrl = m_ctrl as MailFriendCtrl;
            ctrl.ChatSend();
            // Restarting the invoke keeps only one pending reset; for example, a send at 0 s
            // reopens sending at 1 s. With empty input the controller returns before clearing
            // gmTalkCd, and the scheduled reset then only sets it to true again.
            this.CancelInvoke("BackWorldBtnCD");
            this.Invoke("BackWorldBtnCD", 1f);
        }

        void BackWorldBtnCD()
        {
            gmTalkCd = true;
        }

        private void NeverOpen()
        {
            // The search button only shows a message tip; no search is performed.
            PopupManager.ShowTips(SysMsgManager.GetMsg(23));
        }



    }
}
