/*
 * Data for one skill picker row: deploy, slot index, skill sn and its cloak config.
 */
namespace SoltaDor
{
	/// <summary>
	/// 选择战法Item ListItemData
	/// </summary>
	public class SelectSkillItemData
	{
		public int deployIdx;
		public int Idx;
		public int skillSn;
		public ConfCloakTransform cfgCloakT;
	}
}
