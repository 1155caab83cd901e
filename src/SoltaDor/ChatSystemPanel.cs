/*
 * Binds the chat panel's buttons, toggles and input field to ChatSystemCtrl handlers when the
 * panel initialises, and unbinds the same handlers on de-initialisation. It also listens for
 * Messenger event 2201, which appends a string to the input field, and event 2210, which starts a
 * send cooldown tracked in hasBtn. On Android and iOS it lifts the main panel above the on-screen
 * keyboard each frame while the input has focus, and drops it back when editing ends.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using SoltaDor;
using UnityEngine.Events;
using System.Collections;
using EmojiText.Taurus;

namespace SoltaDor
{
	[PrefabName("Chat")]
	[PanelCtrlType(typeof(ChatSystemCtrl))]
	public class ChatSystemPanel:BasePanel{
		//显示页面
		public Button m_openPanelBtn;
		public Button m_closePanelBtn;
		public Button m_friend;
		public GameObject m_mainPanel;
		public GameObject[] m_pageBtns;
		public Button m_audio;
		public Button m_custom;
		public Button m_sendMsg;
		public InputField m_input;
		public CanvasGroup m_group;
		public Text m_showInfo;
		public Text m_showName;


		#region 自定义
		//自定义内容
		public GameObject[] m_CustomBtns;
		public GameObject[] m_ChatPanel;
		public GameObject[] m_CustPanel;
		public GameObject m_TotalcustomPanel;

		public Button m_Closecustom;

		public GameObject m_downObj;

		#region 多语言
		[PanelTextAttr(17012)]
		public Text m_worldbtn, m_worldReady;
		[PanelTextAttr(17013)]
		public Text m_teamBtn, m_teamReady;
		[PanelTextAttr(17014)]
		public Text m_recruiteBtn, m_recruiteReady;
		[PanelTextAttr(17015)]
		public Text m_sysBtn, m_sysReady;

		[PanelTextAttr(17016)]
		public Text m_send;

		[PanelTextAttr(17017)]
		public Text m_worldAudioTxt;
		[PanelTextAttr(17018)]
		public Text m_teamAudioTxt;

		[PanelTextAttr(17019)]
		public Text m_NoTeam;

		[PanelTextAttr(17020)]
		public Text m_faceTxt, m_faceTxt1;
		[PanelTextAttr(17021)]
		public Text m_quickTxt, m_quickTxt1;

		[PanelTextAttr(17022)]
		public Text m_historyTxt, m_historyTxt1;
		#endregion


		public Text m_cantInfo;
		public Toggle m_hasworld;
		public Toggle m_hasTeam;
		/// <summary>
		/// Cleared by SetBtnFalse and restored by SetBtnTrue after the world-channel cooldown
		/// delay.
		/// </summary>
		[HideInInspector]
		public bool hasBtn = true;
		public UIList m_Face;
		public UIList m_ChatTip;
		public UIList m_History;
		public GameObject m_totalTip;
		public Image m_headIcon;
		public Text m_relax;
		public Text m_name;
		public Text m_id;
		public Button[] m_allTipBtn;
		/// <summary>
		/// m_movex, m_movey and m_customovey hold the local positions of the main and custom
		/// panels, captured once in OnInit.
		/// </summary>
		[HideInInspector]
		public float m_movex;
		[HideInInspector]
		public float m_movey;
		[HideInInspector]
		public float m_customovey;
		//提示框
		public Text m_cantAd;

		public Button m_closeTip;

		#endregion

		#region 聊天页面
		public UIList world;
		public UIList team;
		public UIList recruit;
		public UIList system;

        public GameObject m_noTeam;
        public GameObject m_teamAudio;
		#endregion

		public AnimationCurve m_curse;

		public GameObject m_friendPoint;

		public SpriteGraphic sg;

		public ShowTipRedPoint m_tipPoint;

		protected override void OnInit ()
		{
			base.OnInit ();
			ChatSystemCtrl _ctrl = m_ctrl as ChatSystemCtrl;

            m_customovey = m_TotalcustomPanel.GetComponent<RectTransform>().localPosition.y;
            m_movex = m_mainPanel.GetComponent<RectTransform>().localPosition.x;
            m_movey = m_mainPanel.GetComponent<RectTransform>().localPosition.y;
            Layer = PanelLayer.Desktop;
			// Every AddListener here has a matching RemoveListener in OnDeInit; a subscription
			// added here without one would keep firing after the panel is torn down.
			Messenger<string>.AddListener(2201,AddFaceCode);
            Messenger.AddListener(2210, SetBtnFalse);

			if (m_friend)
            {
				m_friend.onClick.AddListener(_ctrl.Friends);
            }

			if (m_openPanelBtn)
			{
				m_openPanelBtn.onClick.AddListener (_ctrl.OnMainShow);
			}
			if (m_closePanelBtn)
			{
				m_closePanelBtn.onClick.AddListener (_ctrl.OnMainHide);
			}

            
			if (m_audio)
			{
				m_audio.onClick.AddListener (_ctrl.Audio);
			}
			if (m_custom)
			{
				m_custom.onClick.AddListener (_ctrl.Custom);
			}
			if (m_sendMsg)
			{
				m_sendMsg.onClick.AddListener (_ctrl.SendMessage);
			}

			if (m_Closecustom)
			{
				m_Closecustom.onClick.AddListener (_ctrl.CloseCustom);
			}

			if (m_closeTip)
			{
				m_closeTip.onClick.AddListener (_ctrl.ClosrPlayerTip);
			}

			if (m_hasworld)
			{
				m_hasworld.onValueChanged.AddListener(HasWorldAd);
			}
			if (m_hasTeam)
			{
				m_hasTeam.onValueChanged.AddListener(HasTeamAD);
			}
			if (m_input)
			{
				m_input.onEndEdit.AddListener(EndEditInput);
			}

			// The fixed indices require m_pageBtns to hold at least four entries, m_CustomBtns
			// three and m_allTipBtn six, or an IndexOutOfRangeException is thrown. Null slots are
			// allowed and skipped.
			if (GetPageBtn(m_pageBtns[0]))
			{
				GetPageBtn(m_pageBtns[0]).onClick.AddListener(_ctrl.WorldBtn);
			}
			if (GetPageBtn(m_pageBtns[1]))
			{
				GetPageBtn(m_pageBtns[1]).onClick.AddListener(_ctrl.TeamBtn);
			}
			if (GetPageBtn(m_pageBtns[2]))
			{
				GetPageBtn(m_pageBtns[2]).onClick.AddListener(_ctrl.RecruitBtn);
			}
			if (GetPageBtn(m_pageBtns[3]))
			{
				GetPageBtn(m_pageBtns[3]).onClick.AddListener(_ctrl.SystemBtn);
			}


			if (GetPageBtn(m_CustomBtns[0]))
			{
				GetPageBtn(m_CustomBtns[0]).onClick.AddListener(_ctrl.FaceBtn);
			}
			if (GetPageBtn(m_CustomBtns[1]))
			{
				GetPageBtn(m_CustomBtns[1]).onClick.AddListener(_ctrl.ShortCutBtn);
			}
			if (GetPageBtn(m_CustomBtns[2]))
			{
				GetPageBtn(m_CustomBtns[2]).onClick.AddListener(_ctrl.HistoryBtn);
			}

			// Tip buttons are bound by slot 0 through 5, so reordering the array in the prefab
			// changes which action each button runs.
			if (m_allTipBtn[0])
			{
				m_allTipBtn[0].onClick.AddListener(_ctrl.AddFriend);
			}
			if (m_allTipBtn[1])
			{
				m_allTipBtn[1].onClick.AddListener(_ctrl.PrivateChat);
			}
			if (m_allTipBtn[2])
			{
				m_allTipBtn[2].onClick.AddListener(_ctrl.WatchInfo);
			}
			if (m_allTipBtn[3])
			{
				m_allTipBtn[3].onClick.AddListener(_ctrl.BanPlayer);
			}
			if (m_allTipBtn[4])
			{
				m_allTipBtn[4].onClick.AddListener(_ctrl.InvitePlayer);
			}
			if (m_allTipBtn[5])
			{
				m_allTipBtn[5].onClick.AddListener(_ctrl.ReportPlayer);
			}
		}

		protected override void OnDeInit ()
		{
			base.OnDeInit ();
			// UnityEvent removal matches by target and method, so this must be the same controller
			// instance OnInit subscribed, or the handlers stay attached.
			ChatSystemCtrl _ctrl = m_ctrl as ChatSystemCtrl;

			Messenger<string>.RemoveListener(2201,AddFaceCode);
            Messenger.RemoveListener(2210, SetBtnFalse);

			if (m_friend)
			{
				m_friend.onClick.RemoveListener(_ctrl.Friends);
			}

			if (m_openPanelBtn)
			{
				m_openPanelBtn.onClick.RemoveListener (_ctrl.OnMainShow);
			}
			if (m_closePanelBtn)
			{
				m_closePanelBtn.onClick.RemoveListener (_ctrl.OnMainHide);
			}
			if (m_audio)
			{
				m_audio.onClick.RemoveListener (_ctrl.Audio);
			}
			if (m_custom)
			{
				m_custom.onClick.RemoveListener (_ctrl.Custom);
			}
			if (m_sendMsg)
			{
				m_sendMsg.onClick.RemoveListener (_ctrl.SendMessage);
			}

			if (m_Closecustom)
			{
				m_Closecustom.onClick.RemoveListener (_ctrl.CloseCustom);
			}

			if (m_closeTip)
			{
				m_closeTip.onClick.RemoveListener (_ctrl.ClosrPlayerTip);
			}
			if (m_hasworld)
			{
				m_hasworld.onValueChanged.RemoveListener(HasWorldAd);
			}
			if (m_hasTeam)
			{
				m_hasTeam.onValueChanged.RemoveListener(HasTeamAD);
			}


			if (m_input)
			{
				m_input.onEndEdit.RemoveListener(EndEditInput);
			}

			if (GetPageBtn(m_pageBtns[0]))
			{
				GetPageBtn(m_pageBtns[0]).onClick.RemoveListener(_ctrl.WorldBtn);
			}
			if (GetPageBtn(m_pageBtns[1]))
			{
				GetPageBtn(m_pageBtns[1]).onClick.RemoveListener(_ctrl.TeamBtn);
			}
			if (GetPageBtn(m_pageBtns[2]))
			{
				GetPageBtn(m_pageBtns[2]).onClick.RemoveListener(_ctrl.RecruitBtn);
			}
			if (GetPageBtn(m_pageBtns[3]))
			{
				GetPageBtn(m_pageBtns[3]).onClick.RemoveListener(_ctrl.SystemBtn);
			}


			if (GetPageBtn(m_CustomBtns[0]))
			{
				GetPageBtn(m_CustomBtns[0]).onClick.RemoveListener(_ctrl.FaceBtn);
			}
			if (GetPageBtn(m_CustomBtns[1]))
			{
				GetPageBtn(m_CustomBtns[1]).onClick.RemoveListener(_ctrl.ShortCutBtn);
			}
			if (GetPageBtn(m_CustomBtns[2]))
			{
				GetPageBtn(m_CustomBtns[2]).onClick.RemoveListener(_ctrl.HistoryBtn);
			}

			if (m_allTipBtn[0])
			{
				m_allTipBtn[0].onClick.RemoveListener(_ctrl.AddFriend);
			}
			if (m_allTipBtn[1])
			{
				m_allTipBtn[1].onClick.RemoveListener(_ctrl.PrivateChat);
			}
			if (m_allTipBtn[2])
			{
				m_allTipBtn[2].onClick.RemoveListener(_ctrl.WatchInfo);
			}
			if (m_allTipBtn[3])
			{
				m_allTipBtn[3].onClick.RemoveListener(_ctrl.BanPlayer);
			}
			if (m_allTipBtn[4])
			{
				m_allTipBtn[4].onClick.RemoveListener(_ctrl.InvitePlayer);
			}
			if (m_allTipBtn[5])
			{
				m_allTipBtn[5].onClick.RemoveListener(_ctrl.ReportPlayer);
			}
		}

		/// <summary>
		/// Returns the Button on the child named Btn. A null holder gives null, but a holder
		/// without a Btn child makes the GetComponent call throw a NullReferenceException.
		/// </summary>
		Button GetPageBtn(GameObject obj)
		{
			if (obj == null)
			{
				return null;
			}
			return obj.transform.Find("Btn").GetComponent<Button>();
		}

		/// <summary>
		/// Handler for Messenger event 2201: appends to the input text rather than replacing it, so
		/// repeated events accumulate.
		/// </summary>
		void AddFaceCode(string str)
		{
			m_input.text += str;
		}

		IEnumerator SetTextEnd()
		{
			// 等待当前帧渲染完成
			yield return new WaitForEndOfFrame();
			// Passing true extends the selection to the end instead of only moving the caret.
			m_input.MoveTextEnd(true);
		}

		/// <summary>
		/// Handler for Messenger event 2210. hasBtn is cleared at once, but the re-enable timer is
		/// scheduled only while the panel is visible. If the panel is hidden, hasBtn stays false
		/// until a later event arrives while it is visible and that timer completes.
		/// </summary>
		public void SetBtnFalse()
        {
			hasBtn = false;

			if (Visible == false)
			{
				return;
			}
			// Invoke finds the method by name, so renaming SetBtnTrue silently breaks the
			// cooldown. The delay is in seconds.
			Invoke("SetBtnTrue", GlobalParamConfig.chatCDInChannelWorld);
		}

		void SetBtnTrue()
        {
			hasBtn = true;
        }

		/// <summary>
		/// Toggle handlers copy the new state straight into ChatModel, so the model, not this
		/// panel, holds the voice settings.
		/// </summary>
		void HasWorldAd(bool has)
        {
			ChatModel.Instance.hasWorldAudio = has;
        }

		void HasTeamAD(bool has)
        {
			ChatModel.Instance.hasTeamAudio = has;
        }

		/// <summary>
		/// Acts only on Android and iPhone players. If the custom panel is open, closing it takes
		/// priority and the main panel is not moved. Otherwise the main panel tweens back to local
		/// y 0 over 0.2 seconds, undoing the lift set in Update.
		/// </summary>
		void EndEditInput(string str)
        {
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (m_TotalcustomPanel.activeInHierarchy)
				{
					ChatSystemCtrl _ctrl = m_ctrl as ChatSystemCtrl;
					_ctrl.CloseCustom();
					return;
				}

				m_mainPanel.transform.DOLocalMoveY(0, 0.2F);
			}
		}

		/// <summary>
		/// While the input has focus, each frame sets the main panel's anchored y to the keyboard
		/// height rescaled by a platform constant over Screen.height, clamped to 0..Screen.height.
		/// For example, on Android a 600-pixel keyboard on a 2560-pixel-high screen gives
		/// 600*1280/2560 = 300. Other platforms and unfocused frames leave the panel alone.
		/// </summary>
		protected override void Update()
		{
			base.Update();

			if (m_input.isFocused)
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					float newH = ChatModel.Instance.GetKeyboardHeight() * 1280 / Screen.height;

					// Vector3.up times a value converts to a Vector2 with x = 0, so the anchored x
					// is reset to 0 as well as y being set.
					m_mainPanel.GetComponent<RectTransform>().anchoredPosition = Vector3.up * Mathf.Clamp(newH, 0, Screen.height);
					return;
				}

				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					float newH = (ChatModel.Instance.IOSGetKeyboardHeight() * 1080) / Screen.height;
					m_mainPanel.GetComponent<RectTransform>().anchoredPosition = Vector3.up * Mathf.Clamp(newH, 0, Screen.height);
					return;
				}
			}
		}
	}
}
