/*
 * Holds the FightValUp prefab references that FightValUpCtrl drives: the Background whose
 * DOTweenAnimation components supply the slide tweens, the Jumping number display, and an effect
 * object switched on after counting.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using XLua;
namespace SoltaDor
{
	[PrefabName("FightValUp")]
	[PanelCtrlType(typeof(FightValUpCtrl))]
	public class FightValUpPanel : BasePanel
	{
		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_OnInit;
		public RectTransform Background;

		public Jumping numJumping;

		public GameObject effect;

		public FightValUpPanel()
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
			}
			else
			{
				base.OnInit();
			}
		}
	}
}
