namespace SoltaDor {
	/// <summary>
	/// String keys for a unit's extra properties. Each value is spelled exactly like its member
	/// name, and lookups match the exact string, so keep new keys spelled the same way. C# copies
	/// const values into every assembly that uses them, so changing a value only takes effect once
	/// those assemblies are rebuilt.
	/// </summary>
	public class PropExKey {

		/// <summary>
		/// 攻击力百分比调整
		/// </summary>
		public const string AtkPct = "AtkPct";

		/// <summary>
		/// 防御力百分比调整
		/// </summary>
		public const string DefPct = "DefPct";

		/// <summary>
		/// 移动速度百分比调整
		/// </summary>
		public const string MoveSpeedPct = "MoveSpeedPct";

		/// <summary>
		/// 当前血量
		/// </summary>
		public const string HpCur = "HpCur";

		/// <summary>
		/// 当前血量百分比
		/// </summary>
		public const string HpCurPct = "HpCurPct";
		
		/// <summary>
		/// 当前能量
		/// </summary>
		public const string Energy = "Energy";
		
		/// <summary>
		/// 无敌
		/// </summary>
		public const string God = "God";

		/// <summary>
		/// 眩晕
		/// </summary>
		public const string Stun = "Stun";

		/// <summary>
		/// 护盾
		/// </summary>
		public const string Shield = "Shield";

		/// <summary>
		/// 额外伤害
		/// </summary>
		public const string ExtraHurt = "ExtraHurt";

		/// <summary>
		/// 技能暴击
		/// </summary>
		public const string SkillCrit = "SkillCrit";
		
		/// <summary>
		/// 技能暴击伤害比例
		/// </summary>
		public const string SkillCritHurtPct = "SkillCritHurtPct";

		/// <summary>
		/// 技能伤害比例
		/// </summary>
		public const string SkillHurtPct = "SkillHurtPct";
		
		/// <summary>
		/// 治疗效果,包括治疗效果以及吸血技能
		/// </summary>
		public const string HealEffect = "HealEffect";
		
		/// <summary>
		/// 混乱,自动攻击敌方或者己方单位
		/// </summary>
		public const string Confusion = "Confusion";
	}
}
