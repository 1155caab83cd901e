/*
 * Declares the view for the EquipTransProb prefab: references to buttons, texts, two EquipItem
 * slots, property lists and EquipProb widgets, which the EquipTransProbCtrl controller fills. On
 * init it routes the close, trans, rule and confirm button clicks to handlers on that controller.
 * In every method, a non-null XLua hotfix bridge runs instead of the C# body.
 */
using DG.Tweening;
using msg;
using UniCore;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using XLua;
namespace SoltaDor
{
	[PrefabName("EquipTransProb")]
	[PanelCtrlType(typeof(EquipTransProbCtrl))]
	public class EquipTransProbPanel : BasePanel
	{
		/// <summary>
		/// XLua hotfix hooks: each is null unless a patch is injected, and when non-null the
		/// matching method hands its whole call to it.
		/// </summary>
		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_OnInit;
		public Button m_closeBtn;

		public Button btnTrans;

		public Button btnRule;

		public Text labShell;

		public EquipItem leftEquip;

		public EquipItem rightEquip;

		public UIList lstLeftProps;

		public UIList lstRightProps;

		public Text labLeftName;

		public Text labRightName;

		public EquipProb leftProb;

		public EquipProb rightProb;

		public GameObject goEffect;

		public GameObject layTrans;

		public Button btnComfirm;

		public Text labLeftLv;

		public Text labRightLv;

		public Text labLeftSuitName;

		public Text labLeftSuitLv;

		public Text labRightSuitName;

		public Text labRightSuitLv;

		public Image imgLeftLight;

		public Image imgRightLight;

		/// <summary>
		/// PanelTextAttr carries a numeric text key for this label; the title and the trans button
		/// use the same key.
		/// </summary>
		[PanelTextAttr(52)]
		public Text m_title;

		[PanelTextAttr(52)]
		public Text m_tranBtn;

		[PanelTextAttr(169)]
		public Text m_confirm;

		[PanelTextAttr(16085)]
		public Text m_strangLv1;

		[PanelTextAttr(16085)]
		public Text m_strangLv2;

		public EquipTransProbPanel()
		{
			DelegateBridge hotfix0_ctor = _c__Hotfix0_ctor;
			if (hotfix0_ctor != null)
			{
				hotfix0_ctor.__Gen_Delegate_Imp5(this);
			}
		}

		/// <summary>
		/// Each listener is added only when its button is assigned, so a prefab missing one of the
		/// buttons still initializes; the casts assume the attached controller is an
		/// EquipTransProbCtrl.
		/// </summary>
		protected override void OnInit()
		{
			DelegateBridge hotfix0_OnInit = __Hotfix0_OnInit;
			if (hotfix0_OnInit != null)
			{
				hotfix0_OnInit.__Gen_Delegate_Imp5(this);
				return;
			}
			base.OnInit();
			if (m_closeBtn != null)
			{
				m_closeBtn.onClick.AddListener((m_ctrl as EquipTransProbCtrl).ClosePanel);
			}
			if (btnTrans != null)
			{
				btnTrans.onClick.AddListener((m_ctrl as EquipTransProbCtrl).OnTransClick);
			}
			if (btnRule != null)
			{
				btnRule.onClick.AddListener((m_ctrl as EquipTransProbCtrl).OnRuleClick);
			}
			if (btnComfirm != null)
			{
				btnComfirm.onClick.AddListener((m_ctrl as EquipTransProbCtrl).OnComfirmClick);
			}
		}
	}
}
