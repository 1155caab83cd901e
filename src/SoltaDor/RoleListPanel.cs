/*
 * Wires the RoleList prefab's widgets to a RoleListCtrl and fills its static labels with localized
 * text. OnInit routes eight buttons' clicks to controller handlers and records which scene the
 * panel belongs to. OnDeInit detaches the same eight handlers. OnSetText sets each label from a
 * SysMsgManager message id. The panel holds no logic of its own: every click is forwarded to the
 * controller.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("RoleList")]
	[PanelCtrlType(typeof(RoleListCtrl))]
	public class RoleListPanel : BasePanel
	{
		public Button m_btnCreate;

		public Button m_btnLogin;

		public Text m_labStatus;

		public ToggleGroup m_tglGroup;

		public Dropdown m_ddServer;

		public InputField m_txtRoleName;

		public Button m_btnRandomName;

		public Button m_btnReturn;

		public Button m_btnHelp;

		public Button m_btnNotice;

		public Button m_btnCreateRole;

		public Text m_labVer;

		public Text m_labServer;

		public Button m_btnTest;

		public Button m_btnRoleList;

		public Button m_btnBack;

		public Text m_labRoleInfo;

		public Text m_labRoleLv;

		public UIList m_lstRoleList;

		public GameObject m_layRoleList;

		public GameObject m_layRoleInfo;

		public GameObject m_layCreateRole;

		public Text m_ban;

		public Text m_fu;

		public Text m_tiyan;

		public Text m_juese;

		public Text m_back;

		public Text m_help;

		public Text m_notice;

		public Text m_btnTxt;

		public Text m_entername;

		public Text m_inputname;

		/// <summary>
		/// These two labels get their ids from PanelTextAttr rather than from OnSetText; txtBack
		/// uses the same id, 87, that OnSetText gives m_back.
		/// </summary>
		[PanelTextAttr(186)]
		public Text txtBtnCreate;

		[PanelTextAttr(87)]
		public Text txtBack;

		/// <summary>
		/// Subscribes controller methods to button clicks; m_btnHelp and m_btnTest are not
		/// subscribed here.
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit();
			// The cast expects m_ctrl to be a RoleListCtrl, as PanelCtrlType names. If it were
			// not, roleListCtrl would be null and building the first delegate would throw.
			RoleListCtrl roleListCtrl = m_ctrl as RoleListCtrl;
			// Each button is optional: a button left unassigned in the prefab is skipped instead
			// of throwing.
			if (m_btnCreate != null)
			{
				((UnityEvent)(object)m_btnCreate.onClick).AddListener(new UnityAction(roleListCtrl.OnCreateClick));
			}
			if (m_btnCreateRole != null)
			{
				((UnityEvent)(object)m_btnCreateRole.onClick).AddListener(new UnityAction(roleListCtrl.OnCreateRoleClick));
			}
			if (m_btnLogin != null)
			{
				((UnityEvent)(object)m_btnLogin.onClick).AddListener(new UnityAction(roleListCtrl.OnEnterClick));
			}
			if (m_btnRoleList != null)
			{
				((UnityEvent)(object)m_btnRoleList.onClick).AddListener(new UnityAction(roleListCtrl.onRoleListClick));
			}
			if (m_btnReturn != null)
			{
				((UnityEvent)(object)m_btnReturn.onClick).AddListener(new UnityAction(roleListCtrl.onReturnClick));
			}
			if (m_btnRandomName != null)
			{
				((UnityEvent)(object)m_btnRandomName.onClick).AddListener(new UnityAction(roleListCtrl.OnRandomClick));
			}
			if (m_btnBack != null)
			{
				((UnityEvent)(object)m_btnBack.onClick).AddListener(new UnityAction(roleListCtrl.OnBackClick));
			}
			if (m_btnNotice != null)
			{
				((UnityEvent)(object)m_btnNotice.onClick).AddListener(new UnityAction(roleListCtrl.OpenNoitce));
			}
			// Ties the panel to the scene named by GlobalParamConfig.createRoleSceneName.
			m_sceneName = GlobalParamConfig.createRoleSceneName;
		}

		protected override void OnDeInit()
		{
			base.OnDeInit();
			RoleListCtrl roleListCtrl = m_ctrl as RoleListCtrl;
			// A freshly built delegate still removes the one added in OnInit, because delegates
			// compare equal when their target and method match.
			if (m_btnCreate != null)
			{
				((UnityEvent)(object)m_btnCreate.onClick).RemoveListener(new UnityAction(roleListCtrl.OnCreateClick));
			}
			if (m_btnCreateRole != null)
			{
				((UnityEvent)(object)m_btnCreateRole.onClick).RemoveListener(new UnityAction(roleListCtrl.OnCreateRoleClick));
			}
			if (m_btnLogin != null)
			{
				((UnityEvent)(object)m_btnLogin.onClick).RemoveListener(new UnityAction(roleListCtrl.OnEnterClick));
			}
			if (m_btnRoleList != null)
			{
				((UnityEvent)(object)m_btnRoleList.onClick).RemoveListener(new UnityAction(roleListCtrl.onRoleListClick));
			}
			if (m_btnReturn != null)
			{
				((UnityEvent)(object)m_btnReturn.onClick).RemoveListener(new UnityAction(roleListCtrl.onReturnClick));
			}
			if (m_btnRandomName != null)
			{
				((UnityEvent)(object)m_btnRandomName.onClick).RemoveListener(new UnityAction(roleListCtrl.OnRandomClick));
			}
			if (m_btnBack != null)
			{
				((UnityEvent)(object)m_btnBack.onClick).RemoveListener(new UnityAction(roleListCtrl.OnBackClick));
			}
			if (m_btnNotice != null)
			{
				((UnityEvent)(object)m_btnNotice.onClick).RemoveListener(new UnityAction(roleListCtrl.OpenNoitce));
			}
		}

		/// <summary>
		/// Each call gives one label the message for a fixed id; m_btnTxt gets 81.
		/// </summary>
		public override void OnSetText()
		{
			base.OnSetText();
			SysMsgManager.SetText(m_ban, 83);
			SysMsgManager.SetText(m_fu, 84);
			SysMsgManager.SetText(m_tiyan, 85);
			SysMsgManager.SetText(m_juese, 86);
			SysMsgManager.SetText(m_back, 87);
			SysMsgManager.SetText(m_help, 88);
			SysMsgManager.SetText(m_notice, 89);
			SysMsgManager.SetText(m_btnTxt, 81);
			SysMsgManager.SetText(m_entername, 90);
			SysMsgManager.SetText(m_inputname, 91);
		}
	}
}
