/*
 * Partial skill picker panel holding the close button and the list that SelectSkillCtrl fills.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// 选择战法面板
	/// </summary>
	[PanelCtrlType(typeof(SelectSkillCtrl))]
	[PrefabName("SelectSkill")]
	public partial class SelectSkillPanel : BasePanel
	{
		public Button m_closeBtn;
		public UIList lstAllSkills;
	}
}
