/*
 * Holds the SuitTips prefab view: the close button, the equipment row list, the title, the two
 * bonus description labels and their tier captions, all filled by SuitTipsCtrl. OnInit wires the
 * close button when it is assigned, and OnSetText writes the tier captions.
 */
using UniCore;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using XLua;
namespace SoltaDor
{
	[PrefabName("SuitTips")]
	[PanelCtrlType(typeof(SuitTipsCtrl))]
	public class SuitTipsPanel : BasePanel
	{
		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_OnInit;
		private static DelegateBridge __Hotfix0_OnSetText;
		public Button m_closeBtn;

		public UIList lstEquips;

		public Text labTitle;

		public Text labDesc3;

		public Text labDesc5;

		public Text m_threeP;

		public Text m_fiveP;

		public SuitTipsPanel()
		{
			DelegateBridge hotfix0_ctor = _c__Hotfix0_ctor;
			if (hotfix0_ctor != null)
			{
				hotfix0_ctor.__Gen_Delegate_Imp5(this);
			}
		}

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
				m_closeBtn.onClick.AddListener((m_ctrl as SuitTipsCtrl).ClosePanel);
			}
		}

		public override void OnSetText()
		{
			DelegateBridge hotfix0_OnSetText = __Hotfix0_OnSetText;
			if (hotfix0_OnSetText != null)
			{
				hotfix0_OnSetText.__Gen_Delegate_Imp5(this);
			}
			else
			{
				base.OnSetText();
				// Captions are the piece counts 3 and 5 followed by message 187, matching the
				// tiers that SuitTipsCtrl checks.
				m_threeP.text = 3 + SysMsgManager.GetMsg(187);
				m_fiveP.text = 5 + SysMsgManager.GetMsg(187);
			}
		}
	}
}
