namespace SoltaDor {
	/// <summary>
	/// system_message.xml对应常量静态类
	/// </summary>
	public class SysMsg {
		/// <summary>
		/// key,表格名称#key
		/// </summary>
		public const int STR_1 = 1;
		/// <summary>
		/// 请求超时
		/// </summary>
		public const int STR_2 = 2;
		/// <summary>
		/// 请求数据错误
		/// </summary>
		public const int STR_3 = 3;
		/// <summary>
		/// 登录失败
		/// </summary>
		public const int STR_4 = 4;
		/// <summary>
		/// 当前版本过低,请更新
		/// </summary>
		public const int STR_5 = 5;
		/// <summary>
		/// 内部错误
		/// </summary>
		public const int STR_6 = 6;
		/// <summary>
		/// 切换过快,请稍候
		/// </summary>
		public const int STR_8 = 8;
		/// <summary>
		/// 用户未登录
		/// </summary>
		public const int STR_10 = 10;
		/// <summary>
		/// 服务器维护中,请稍候
		/// </summary>
		public const int STR_18 = 18;
		/// <summary>
		/// 服务器开启中,请稍候
		/// </summary>
		public const int STR_19 = 19;
		/// <summary>
		/// 包名错误
		/// </summary>
		public const int STR_20 = 20;
		/// <summary>
		/// 签名错误
		/// </summary>
		public const int STR_21 = 21;
		/// <summary>
		/// Ids 22 and 23 have no description in this class. Their text exists only in the message
		/// table, so read it there before reusing either id for a new message.
		/// </summary>
		public const int STR_22 = 22;
		/// <summary>
		/// The name suffix and the value are both 23. Keep them equal so the name still points to
		/// the same row of the message table.
		/// </summary>
		public const int STR_23 = 23;
		/// <summary>
		/// 无效的账户
		/// </summary>
		public const int STR_24 = 24;
		/// <summary>
		/// 账户已经登录,请稍后再试
		/// </summary>
		public const int STR_25 = 25;
		/// <summary>
		/// 用户不存在
		/// </summary>
		public const int STR_26 = 26;
		/// <summary>
		/// 登录参数错误
		/// </summary>
		public const int STR_27 = 27;
		/// <summary>
		/// Ids 28 and 29 also have no description here. Check the message table before relying on
		/// them, since callers get whatever text sits under this key.
		/// </summary>
		public const int STR_28 = 28;
		/// <summary>
		/// Changing this value makes every caller show a different row of the message table. The
		/// compiler will not flag that mismatch.
		/// </summary>
		public const int STR_29 = 29;
		/// <summary>
		/// 正在登录中,请稍候
		/// </summary>
		public const int STR_30 = 30;
		/// <summary>
		/// 密码错误
		/// </summary>
		public const int STR_31 = 31;
		/// <summary>
		/// 已创建
		/// </summary>
		public const int STR_32 = 32;
		/// <summary>
		/// Id 33 has no description and sits between ids that do. Adding or removing a table row
		/// must not shift the numbers, because each id is a fixed key into the message table.
		/// </summary>
		public const int STR_33 = 33;
		/// <summary>
		/// 请求太频繁，请稍候重试
		/// </summary>
		public const int STR_34 = 34;
		/// <summary>
		/// 请求聊天数据有误
		/// </summary>
		public const int STR_35 = 35;
		/// <summary>
		/// 每隔{0} 秒才能发送消息
		/// </summary>
		public const int STR_36 = 36;
		/// <summary>
		/// 未通过审核
		/// </summary>
		public const int STR_37 = 37;
		/// <summary>
		/// 发送失败,玩家未打开此聊天通道
		/// </summary>
		public const int STR_38 = 38;
		/// <summary>
		/// 发送失败,玩家可能不在线.
		/// </summary>
		public const int STR_39 = 39;

		/// <summary>
		/// Ids 40 to 46 have no descriptions here, and the blank lines between them mark no
		/// separate group. Each one is still a fixed key into the message table.
		/// </summary>
		public const int STR_40 = 40;
		/// <summary>
		/// Keep the value equal to the name suffix. Code that compares a received id against this
		/// constant depends on the exact number.
		/// </summary>
		public const int STR_41 = 41;
		/// <summary>
		/// This value only means something if the message table has a row with key 42.
		/// </summary>
		public const int STR_42 = 42;
		
		/// <summary>
		/// The value is a fixed table key and is not tied to its neighbours. Renumbering one
		/// constant does not renumber the others.
		/// </summary>
		public const int STR_43 = 43;

		/// <summary>
		/// This value is used as a key into the message table. It is not a position in a list.
		/// </summary>
		public const int STR_44 = 44;

		/// <summary>
		/// Check this id against the message table before reusing it. No description records its
		/// text in this class.
		/// </summary>
		public const int STR_45 = 45;

		/// <summary>
		/// The last of the undocumented ids from 40 to 46. The next documented entry is 47.
		/// </summary>
		public const int STR_46 = 46;
		/// <summary>
		/// 修改密码成功
		/// </summary>
		public const int STR_47 = 47;
		/// <summary>
		/// Ids 48 to 51 have no description here and sit between two documented password messages.
		/// Their text comes only from the message table.
		/// </summary>
		public const int STR_48 = 48;
		/// <summary>
		/// As with its neighbours, the value must stay equal to the name suffix so the constant
		/// keeps pointing to the same row.
		/// </summary>
		public const int STR_49 = 49;
		/// <summary>
		/// The value must exist as a key in the message table, or a lookup by this id finds no
		/// text.
		/// </summary>
		public const int STR_50 = 50;
		/// <summary>
		/// This value is a fixed table key. Moving it would make every caller show a different
		/// message.
		/// </summary>
		public const int STR_51 = 51;
		/// <summary>
		/// 正在修改密码中,请稍候重试 
		/// </summary>
		public const int STR_52 = 52;
		/// <summary>
		/// Ids 53 and 54 have no description here. Look up their text in the message table before
		/// reusing them.
		/// </summary>
		public const int STR_53 = 53;
		/// <summary>
		/// This value is a key into the message table, and its name suffix must stay equal to it.
		/// </summary>
		public const int STR_54 = 54;
		/// <summary>
		/// The ids jump from 54 to 60, so 55 to 59 have no constant. The ids need not be
		/// contiguous, and new entries must use the table's actual key rather than the next free
		/// number.
		/// </summary>
		public const int STR_60 = 60;
		/// <summary>
		/// 赠送的充值id{0}不存在 
		/// </summary>
		public const int STR_61 = 61;
		/// <summary>
		/// Ids 62 to 66 have no description in this class. Their meaning comes only from the
		/// message table.
		/// </summary>
		public const int STR_62 = 62;
		/// <summary>
		/// The name suffix and the value are both 63. Keep them equal when editing.
		/// </summary>
		public const int STR_63 = 63;
		/// <summary>
		/// Changing this value silently points callers at a different row of the message table.
		/// </summary>
		public const int STR_64 = 64;
		/// <summary>
		/// This value only means something if the message table has a row with key 65.
		/// </summary>
		public const int STR_65 = 65;
		/// <summary>
		/// The last of the undocumented ids from 62 to 66. The numbering then jumps to 80.
		/// </summary>
		public const int STR_66 = 66;
		/// <summary>
		/// The ids jump from 66 to 80 with no constants in between. Like the other gaps, this only
		/// shows that no constant is defined for those keys.
		/// </summary>
		public const int STR_80 = 80;
		/// <summary>
		/// 玩家等级不足
		/// </summary>
		public const int STR_81 = 81;
		/// <summary>
		/// 已经领取过奖励
		/// </summary>
		public const int STR_82 = 82;
		/// <summary>
		/// 排名可能已变化,请刷新排行榜后重试
		/// </summary>
		public const int STR_83 = 83;
		/// <summary>
		/// 玩家已经报名
		/// </summary>
		public const int STR_84 = 84;
		///<summary>
		/// 玩家尚未报名
		///</summary>
		public const int STR_85 = 85;
		/// <summary>
		/// 积分兑换: 兑换id不存在
		/// </summary>
		public const int STR_86 = 86;
		/// <summary>
		/// 积分兑换: 当前积分不足
		/// </summary>
		public const int STR_87 = 87;
		/// <summary>
		/// 玩家商店购买, 花费资源不足
		/// </summary>
		public const int STR_88 = 88;
		/// <summary>
		/// 玩家商店批量购买, 花费资源不足
		/// </summary>
		public const int STR_89 = 89;
		///<summary>
		/// 玩家商店购买: 道具数量小于最小道具数量
		///</summary>
		public const int STR_90 = 90;
		/// <summary>
		/// 玩家商店购买: 寻宝币不足,无法批量购购买
		/// </summary>
		public const int STR_91 = 91;
		 /// <summary>
		 /// 玩家商店购买,寻宝币不足
		 /// </summary>
		public const int STR_92 = 92;
		/// <summary>
		/// 玩家商店购买: 神仙币不足,无法批量购购买 
		/// </summary>
		public const int STR_93 = 93;
		/// <summary>
		/// 玩家商店购买,神仙币不足
		/// </summary>
		public const int STR_94 = 94;
		/// <summary>
		/// 玩家商店购买,商店知道配置错误 
		/// </summary>
		public const int STR_95 = 95;
		/// <summary>
		/// 玩家商店购买,已经超过每天最大购买数量限制 
		/// </summary>
		public const int STR_96 = 96;
		/// <summary>
		/// 玩家商店刷新, 花费资源不足
		/// </summary>
		public const int STR_97 = 97;
		/// <summary>
		/// table=sendcup&xhlv=5中的等级{0} 不存在 
		/// </summary>
		public const int STR_98 = 98;
		/// <summary>
		/// 兑换码礼包: 礼包id不存在
		/// </summary>
		public const int STR_99 = 99;
		/// <summary>
		/// 兑换码礼包: 您已领取过此类型的礼包
		/// </summary>
		public const int STR_100 = 100;
		/// <summary>
		/// 兑换码送出过多
		/// </summary>
		public const int STR_101 = 101;
		/// <summary>
		/// 无效的兑换码格式
		/// </summary>
		public const int STR_102 = 102;
		/// <summary>
		/// 玩家没有寻宝记录
		/// </summary>
		public const int STR_110 = 110;
		/// <summary>
		/// 创建者已离开
		/// </summary>
		public const int STR_111 = 111;
		/// <summary>
		/// 创建者已离开.队伍已解散
		/// </summary>
		public const int STR_112 = 112;
		/// <summary>
		/// 此地图中没有对应副本id{0}
		/// </summary>
		public const int STR_113 = 113;
		/// <summary>
		/// 非法的副本id={0}
		/// </summary>
		public const int STR_114 = 114;
		/// <summary>
		/// 没有队伍
		/// </summary>
		public const int STR_115 = 115;
		/// <summary>
		/// 没有副本{0}
		/// </summary>
		public const int STR_116 = 116;
		/// <summary>
		/// 队伍人员不足.无法发车
		/// </summary>
		public const int STR_117 = 117;
		/// <summary>
		/// 此地图已经被完成.不能进入
		/// </summary>
		public const int STR_118 = 118;
		/// <summary>
		/// 当前已有队伍,准备出发
		/// </summary>
		public const int STR_119 = 119;
		/// <summary>
		/// 没有队伍
		/// </summary>
		public const int STR_120 = 120;
		/// <summary>
		/// 没有副本
		/// </summary>
		public const int STR_121 = 121;
		/// <summary>
		/// 副本{0}需要队伍满 
		/// </summary>
		public const int STR_122 = 122;
		/// <summary>
		/// 队伍不存在
		/// </summary>
		public const int STR_123 = 123;
		/// <summary>
		/// 副本{0}超过队伍人数{1}
		/// </summary>
		public const int STR_124 = 124;
		/// <summary>
		/// 该地图已经被过关,不能进入
		/// </summary>
		public const int STR_125 = 125;
		/// <summary>
		/// 玩家{0} 已经换回他自己的分支
		/// </summary>
		public const int STR_130 = 130;
		/// <summary>
		/// 已经是玩家自己的分支了 
		/// </summary>
		public const int STR_131 = 131;
		/// <summary>
		/// 目标分支不存在,无法切换 
		/// </summary>
		public const int STR_132 = 132;
		/// <summary>
		/// 目标分支{0} 未开放
		/// </summary>
		public const int STR_133 = 133;
		/// <summary>
		/// 目标地图不存在,无法切换 
		/// </summary>
		public const int STR_134 = 134;
		/// <summary>
		/// 目标分支{0}中不存在地图{1}
		/// </summary>
		public const int STR_135 = 135;
		/// <summary>
		/// 目标分支所属地图不在地图{0},地图:{1}
		/// </summary>
		public const int STR_136 = 136;
		/// <summary>
		/// 目标分支配置中{0}不存在,配置值{1}
		/// </summary>
		public const int STR_137 = 137;
		/// <summary>
		/// 目标分支配置中的民族{0}中的性别{1}不存在.配置值{2}
		/// </summary>
		public const int STR_138 = 138;
		/// <summary>
		/// 目标分支配置中的职业{0}中的性别{1}不存在.配置值{2}
		/// </summary>
		public const int STR_139 = 139;
		/// <summary>
		/// 服务器传送到分支{0} 被否决, 原因:{1}
		/// </summary>
		public const int STR_140 = 140;
		/// <summary>
		/// 其他玩家已经登录
		/// </summary>
		public const int STR_141 = 141;
		/// <summary>
		/// 未找到玩家{0}
		/// </summary>
		public const int STR_142 = 142;
		/// <summary>
		/// 本系{0}， 已在线
		/// </summary>
		public const int STR_143 = 143;
		/// <summary>
		/// 其他宗派{0},已在线
		/// </summary>
		public const int STR_144 = 144;
		/// <summary>
		/// 玩家不在线
		/// </summary>
		public const int STR_145 = 145;
		/// <summary>
		/// 不在线
		/// </summary>
		public const int STR_146 = 146;
		/// <summary>
		/// 经验已满,禁止使用
		/// </summary>
		public const int STR_147 = 147;
		/// <summary>
		/// 玩家当前无可用称谓
		/// </summary>
		public const int STR_148 = 148;
		/// <summary>
		/// 还好,无事发生
		/// </summary>
		public const int STR_149 = 149;
		/// <summary>
		/// 有点累了,休息会
		/// </summary>
		public const int STR_150 = 150;
		/// <summary>
		/// 能量不足,无法使用
		/// </summary>
		public const int STR_151 = 151;
		/// <summary>
		/// 系数不合法,请稍候再试
		/// </summary>
		public const int STR_152 = 152;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_153 = 153;
		/// <summary>
		/// {0}撞破枷锁,获得了{1}!
		/// </summary>
		public const int STR_154 = 154;
		/// <summary>
		/// {0}清光{1}窝狼!
		/// </summary>
		public const int STR_155 = 155;
		/// <summary>
		/// {0}清光{1}窝异兽!
		/// </summary>
		public const int STR_156 = 156;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_157 = 157;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_158 = 158;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_159 = 159;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_160 = 160;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_161 = 161;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_162 = 162;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_163 = 163;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_164 = 164;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_165 = 165;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_166 = 166;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_167 = 167;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_168 = 168;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_169 = 169;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_170 = 170;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_171 = 171;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_172 = 172;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_173 = 173;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_174 = 174;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_175 = 175;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_176 = 176;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_177 = 177;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_178 = 178;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_179 = 179;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_180 = 180;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_181 = 181;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_182 = 182;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_183 = 183;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_184 = 184;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_185 = 185;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_186 = 186;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_187 = 187;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_188 = 188;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_189 = 189;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_190 = 190;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_191 = 191;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_192 = 192;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_193 = 193;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_194 = 194;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_195 = 195;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_196 = 196;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_197 = 197;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_198 = 198;
		/// <summary>
		/// undefind
		/// </summary>
		public const int STR_199 = 199;
		/// <summary>
		/// 获得{0}称号!
		/// </summary>
		public const int STR_200 = 200;
		/// <summary>
		/// 子女能量不足，无法修炼
		/// </summary>
		public const int STR_202 = 202;
		/// <summary>
		/// 门票不足，无法切磋
		/// </summary>
		public const int STR_203 = 203;
		/// <summary>
		/// 请至少选择一位弟子
		/// </summary>
		public const int STR_204 = 204;
		/// <summary>
		/// 修炼价格都没有,你是想氪金修炼吗?!!!
		/// </summary>
		public const int STR_205 = 205;
		/// <summary>
		/// 发现地级功法
		/// </summary>
		public const int STR_206 = 206;
		/// <summary>
		/// 发现{0}!
		/// </summary>
		public const int STR_207 = 207;
		/// <summary>
		/// 修炼失败,组合修炼装置{0}级以上可以使用枯木逢春技能
		/// </summary>
		public const int STR_208 = 208;
		/// <summary>
		/// 修炼失败,所有子女已拥有地级功法
		/// </summary>
		public const int STR_209 = 209;
		/// <summary>
		/// 正在返回宗门
		/// </summary>
		public const int STR_210 = 210;
		/// <summary>
		/// 派出的子女不足，无法切磋。至少需配置{1}位子女
		/// </summary>
		public const int STR_211 = 211;
		/// <summary>
		/// 发现稀世
		/// </summary>
		public const int STR_212 = 212;
		/// <summary>
		/// 次数不足，无法切磋
		/// </summary>
		public const int STR_213 = 213;
		/// <summary>
		/// 需要{0}级以上
		/// </summary>
		public const int STR_214 = 214;
		/// <summary>
		/// 发现{0}内门名额！
		/// </summary>
		public const int STR_215 = 215;
		/// <summary>
		/// {0}撞破枷锁,获得了{1}！
		/// </summary>
		public const int STR_216 = 216;
		/// <summary>
		/// {0}清光{1}窝狼！
		/// </summary>
		public const int STR_217 = 217;
		/// <summary>
		/// 投降请求
		/// </summary>
		public const int STR_5000 = 5000;
		/// <summary>
		/// 敌方向你发起了投降请求
		/// </summary>
		public const int STR_5001 = 5001;
		/// <summary>
		/// 需要行动
		/// </summary>
		public const int STR_5002 = 5002;
		/// <summary>
		/// 攻击<color=#ffff00> {0}</color>
		/// </summary>
		public const int STR_5003 = 5003;
		/// <summary>
		/// 释放<color=#00ff00>{0} </color>
		/// </summary>
		public const int STR_5004 = 5004;
		/// <summary>
		/// 花费装备     <color=#6f9c5b>{0}</color>
		/// </summary>
		public const int STR_5005 = 5005;
		/// <summary>
		/// 花费附魔回到手牌
		/// </summary>
		public const int STR_5006 = 5006;
		/// <summary>
		/// 花费灵石     <color=#ff0000>{0}</color>
		/// </summary>
		public const int STR_5007 = 5007;
		/// <summary>
		/// 花费冰魄     <color=#7e9a7d>{0}</color>
		/// </summary>
		public const int STR_5008 = 5008;
		/// <summary>
		/// 花费元气     <color=#7ebfde>{0} </color>
		/// </summary>
		public const int STR_5009 = 5009;
		/// <summary>
		/// 花费真气     <color=#96985e>{0}</color>
		/// </summary>
		public const int STR_5010 = 5010;
		/// <summary>
		/// 选择增加一个训练战
		/// </summary>
		public const int STR_5011 = 5011;
		/// <summary>
		/// 弃置自己的牌堆顶的牌
		/// </summary>
		public const int STR_5012 = 5012;
		/// <summary>{0}的HP
		/// 对方合体了
		/// </summary>
		public const int STR_5013 = 5013;
		/// <summary>
		/// 对方弃牌
		/// </summary>
		public const int STR_5014 = 5014;
		/// <summary>
		/// 选择一个增加体力或伤害的效果
		/// </summary>
		public const int STR_5015 = 5015;
		/// <summary>
		/// 返还卡牌1张
		/// </summary>
		public const int STR_5016 = 5016;
		/// <summary>
		/// 对方弃牌1张并且弃牌的数量大于我的灵石数量
		/// </summary>
		public const int STR_5017 = 5017;
		/// <summary>
		/// 每对方数量大于我的卡牌数量+1,多造成{0}点伤害
		/// </summary>
		public const int STR_5018 = 5018;
		/// <summary>
		/// 本回合召唤总数大于2,多造成50%伤害
		/// </summary>
		public const int STR_5019 = 5019;
		/// <summary>
		/// 选择限制增加1灵石
		/// </summary>
		public const int STR_5020 = 5020;
		/// <summary>
		/// 弃置场上数量1张牌
		/// </summary>
		public const int STR_5021 = 5021;
		/// <summary>
		/// 每个蓝色卡牌,造成{0}点伤害
		/// </summary>
		public const int STR_5022 = 5022;
		/// <summary>
		/// 弃一张卡
		/// </summary>
		public const int STR_5023 = 5023;
		/// <summary>
		/// 选择造成{0}伤害
		/// </summary>
		public const int STR_5024 = 5024;
		/// <summary>
		/// 技能伤害减少50%
		/// </summary>
		public const int STR_5025 = 5025;
		/// <summary>
		/// 选择造成{0}伤害
		/// </summary>
		public const int STR_5026 = 5026;
		/// <summary>
		/// 获得一个灵石上限
		/// </summary>
		public const int STR_5027 = 5027;
		/// <summary>
		/// 受到的DOT伤害增加2倍
		/// </summary>
		public const int STR_5028 = 5028;
		/// <summary>
		/// 本局内每对方召唤大于我的召唤数+1
		/// </summary>
		public const int STR_5029 = 5029;
		/// <summary>
		/// 额外造成{0}点伤害
		/// </summary>
		public const int STR_5030 = 5030;
		/// <summary>
		/// 对方增加2张牌
		/// </summary>
		public const int STR_5031 = 5031;
		/// <summary>
		/// 选择多造成{0}伤害或增加1手牌上限
		/// </summary>
		public const int STR_5032 = 5032;
		/// <summary>
		/// 下次造成技能伤害减少10%
		/// </summary>
		public const int STR_5033 = 5033;
		/// <summary>
		/// 选择非3+牌造成靓姐次数点伤害
		/// </summary>
		public const int STR_5034 = 5034;
		/// <summary>
		/// 回复自身一个单位
		/// </summary>
		public const int STR_5035 = 5035;
		/// <summary>
		/// 本回合所有攻击力+1
		/// </summary>
		public const int STR_5036 = 5036;
		/// <summary>
		/// 你的所有灵石<color=#f1c41b>添加</color>给随机单位,给<color=#00ff00>{0}</color>点伤害
		/// </summary>
		public const int STR_5037 = 5037;
		/// <summary>
		/// 额外造成{1}点技能伤害
		/// </summary>
		public const int STR_5038 = 5038;
		/// <summary>
		/// 获得攻击力+1(场上同名卡牌{0})高级水灵石10
		/// </summary>
		public const int STR_5039 = 5039;
		/// <summary>
		/// 全体回复HP+1
		/// </summary>
		public const int STR_5040 = 5040;
		/// <summary>
		/// 生命减少,造成2倍伤害
		/// </summary>
		public const int STR_5041 = 5041;
		/// <summary>
		/// 生命大于对方,减少{0}点伤害
		/// </summary>
		public const int STR_5042 = 5042;
		/// <summary>
		/// 选择本局对方每个头像,造成{0}点伤害
		/// </summary>
		public const int STR_5043 = 5043;
		/// <summary>
		/// 生命不足对方,获得+1体力(场上同名卡牌{0})高级水灵石10
		/// </summary>
		public const int STR_5044 = 5044;
		/// <summary>
		/// 当造成伤害小于10时全场造成10伤害
		/// </summary>
		public const int STR_5045 = 5045;
		/// <summary>
		/// 如果生于对方,选择造成{0}伤害
		/// </summary>
		public const int STR_5046 = 5046;
		/// <summary>
		/// 每石头反射5点伤害,获得下一局-5伤害减免
		/// </summary>
		public const int STR_5047 = 5047;
		/// <summary>
		/// 获得额外保底
		/// </summary>
		public const int STR_5048 = 5048;
		/// <summary>
		/// 本课卡牌当场面上具有{0}或{1},获得额外保底
		/// </summary>
		public const int STR_5049 = 5049;
		/// <summary>
		/// 本课卡牌当场面上具有{0}或{1},获得额外保底20%
		/// </summary>
		public const int STR_5050 = 5050;
		/// <summary>
		/// 重复实验
		/// </summary>
		public const int STR_6001 = 6001;
		/// <summary>
		/// 保底伤害
		/// </summary>
		public const int STR_6003 = 6003;
		/// <summary>
		/// 最低保底
		/// </summary>
		public const int STR_6004 = 6004;
		/// <summary>
		/// {0}施展[{1}]！
		/// </summary>
		public const int STR_10202 = 10202;
		/// <summary>
		/// 增加{0}点攻击
		/// </summary>
		public const int STR_10203 = 10203;
		/// <summary>
		/// {0}获得[{1}]的BUFF
		/// </summary>
		public const int STR_10204 = 10204;
		/// <summary>
		/// 增加{0}点防御
		/// </summary>
		public const int STR_10205 = 10205;
		/// <summary>
		/// 造成{0}点伤害
		/// </summary>
		public const int STR_10206 = 10206;
		/// <summary>
		/// 移除了一个gap
		/// </summary>
		public const int STR_10501 = 10501;
		/// <summary>
		/// 额外生成了一个gap
		/// </summary>
		public const int STR_10502 = 10502;
		/// <summary>
		/// 抽取了1张牌
		/// </summary>
		public const int STR_10504 = 10504;
		/// <summary>
		/// 超频！
		/// </summary>
		public const int STR_10505 = 10505;
		/// <summary>
		/// 卡牌回收！出牌能量+1,出牌顺序+1
		/// </summary>
		public const int STR_10506 = 10506;
		/// <summary>
		/// roundLimit替换为{0}
		/// </summary>
		public const int STR_10507 = 10507;
		/// <summary>
		/// 允许出牌
		/// </summary>
		public const int STR_10508 = 10508;
		/// <summary>
		/// game_Continue被调用了
		/// </summary>
		public const int STR_10509 = 10509;
		/// <summary>
		/// 设置slot抽取卡牌数为{0}
		/// </summary>
		public const int STR_10510 = 10510;
		/// <summary>
		/// 攻击{0}
		/// </summary>
		public const int STR_10511 = 10511;
		/// <summary>
		/// 获得属性+{0}
		/// </summary>
		public const int STR_10512 = 10512;
		/// <summary>
		/// 净化！
		/// </summary>
		public const int STR_10513 = 10513;
		/// <summary>
		/// 允许出牌次数增加1
		/// </summary>
		public const int STR_10514 = 10514;
		/// <summary>
		/// GameEvnet_DrawCard 不要改游戏中抽卡的总数量
		/// </summary>
		public const int STR_10515 = 10515;
		/// <summary>
		/// 增加卡牌库中的随机卡牌1张
		/// </summary>
		public const int STR_10516 = 10516;
		/// <summary>
		/// 降低下次出牌能量消耗1点
		/// </summary>
		public const int STR_10517 = 10517;
		/// <summary>
		/// 增加了额外的{0}点出牌能量
		/// </summary>
		public const int STR_10518 = 10518;
		/// <summary>
		/// 移除了手牌中任意数量的卡牌bug错误
		/// </summary>
		public const int STR_10519 = 10519;
		/// <summary>
		/// 增加手牌中任意数量的卡牌bug错误
		/// </summary>
		public const int STR_10520 = 10520;
		/// <summary>
		/// 手牌中加入随机带升级的卡牌
		/// </summary>
		public const int STR_10521 = 10521;
		/// <summary>
		/// 自动出牌中
		/// </summary>
		public const int STR_10522 = 10522;
		/// <summary>
		/// 自动出牌被打断
		/// </summary>
		public const int STR_10523 = 10523;
		/// <summary>
		/// 回合结束超频,包损失{0}
		/// </summary>
		public const int STR_10524 = 10524;
		/// <summary>
		/// 回合结束最大体力增加{0}
		/// </summary>
		public const int STR_10525 = 10525;
		/// <summary>
		/// 使用随机一张卡
		/// </summary>
		public const int STR_10526 = 10526;
		/// <summary>
		/// 将3张灾厄卡牌加入cardpool
		/// </summary>
		public const int STR_10527 = 10527;
		/// <summary>
		/// 抽取3张卡牌
		/// </summary>
		public const int STR_10528 = 10528;
		/// <summary>
		/// 全体攻击10
		/// </summary>
		public const int STR_10529 = 10529;
		/// <summary>
		/// {0}获得属性[{1}+{2}]的BUFF
		/// </summary>
		public const int STR_10530 = 10530;
		/// <summary>
		/// 你的部分体力被偷了，但是你没有体力。。
		/// </summary>
		public const int STR_10531 = 10531;
		/// <summary>
		/// 降低了体力中的4点
		/// </summary>
		public const int STR_10532 = 10532;
		/// <summary>
		/// 选择{0}
		/// </summary>
		public const int STR_10533 = 10533;
		/// <summary>
		/// 冰火两重天起效10
		/// </summary>
		public const int STR_10534 = 10534;
		/// <summary>
		/// {0}起效！
		/// </summary>
		public const int STR_10535 = 10535;
		/// <summary>
		/// 加入4张冰火两重天到cardpool
		/// </summary>
		public const int STR_10536 = 10536;
		/// <summary>
		/// 突破圣经！
		/// </summary>
		public const int STR_10537 = 10537;
		/// <summary>
		/// 企业招聘令
		/// </summary>
		public const int STR_10538 = 10538;
		/// <summary>
		/// 光之心火炬
		/// </summary>
		public const int STR_10539 = 10539;
		/// <summary>
		/// 重绘计划
		/// </summary>
		public const int STR_10540 = 10540;
		/// <summary>
		/// 传奇熔铸
		/// </summary>
		public const int STR_10541 = 10541;
		/// <summary>
		/// 净化诅咒2
		/// </summary>
		public const int STR_10542 = 10542;
		/// <summary>
		/// 净化诅咒3
		/// </summary>
		public const int STR_10543 = 10543;
		/// <summary>
		/// 净化诅咒4
		/// </summary>
		public const int STR_10544 = 10544;
		/// <summary>
		/// 净化诅咒5
		/// </summary>
		public const int STR_10545 = 10545;
		/// <summary>
		/// 净化诅咒6
		/// </summary>
		public const int STR_10546 = 10546;
		/// <summary>
		/// 玩家在举行舞会
		/// </summary>
		public const int STR_10547 = 10547;
		/// <summary>
		/// 损失1gap回复5%状态value
		/// </summary>
		public const int STR_10548 = 10548;
		/// <summary>
		/// 加入5企业lv1到cardpool
		/// </summary>
		public const int STR_10549 = 10549;
		/// <summary>
		/// {0}将{1}从手牌中到cardpoo等级{2}
		/// </summary>
		public const int STR_10550 = 10550;
		/// <summary>
		/// 消耗{0}胶囊购买附魔{1}点
		/// </summary>
		public const int STR_10551 = 10551;
		/// <summary>
		/// 战士职业的额外技能啊。
		/// </summary>
		public const int STR_10552 = 10552;
		/// <summary>
		/// 火焰大大大
		/// </summary>
		public const int STR_10553 = 10553;
		/// <summary>
		/// 治疗纳米
		/// </summary>
		public const int STR_10554 = 10554;
		/// <summary>
		/// CardFlyToCardPool
		/// </summary>
		public const int STR_10555 = 10555;
		/// <summary>
		/// {0}直接命中3回合infecte3
		/// </summary>
		public const int STR_10556 = 10556;
		/// <summary>
		/// {0}每回合损失{1}体力infecte1
		/// </summary>
		public const int STR_10557 = 10557;
		/// <summary>
		/// 创建神话药剂
		/// </summary>
		public const int STR_10558 = 10558;
		/// <summary>
		/// 净化锁链增幅
		/// </summary>
		public const int STR_10559 = 10559;
		/// <summary>
		/// 烈焰风暴正在增强
		/// </summary>
		public const int STR_10560 = 10560;
		/// <summary>
		/// 治疗纳米被隔离了
		/// </summary>
		public const int STR_10561 = 10561;
		/// <summary>
		/// 潜入
		/// </summary>
		public const int STR_10562 = 10562;
		/// <summary>
		/// 开始掩护
		/// </summary>
		public const int STR_10563 = 10563;
		/// <summary>
		/// 飞速冲刺{0}！
		/// </summary>
		public const int STR_10564 = 10564;
		/// <summary>
		/// 增加1手牌上限
		/// </summary>
		public const int STR_10565 = 10565;
		/// <summary>
		/// 剩余行动力{0}{1}Get！
		/// </summary>
		public const int STR_10566 = 10566;
		/// <summary>
		/// 返回手牌
		/// </summary>
		public const int STR_10567 = 10567;
		/// <summary>
		/// 身体某处突然感觉不适,{0}损失1点体力{1}
		/// </summary>
		public const int STR_10568 = 10568;
		/// <summary>
		/// EndStageInBet
		/// </summary>
		public const int STR_10569 = 10569;
		/// <summary>
		/// 普通攻击
		/// </summary>
		public const int STR_10600 = 10600;
		/// <summary>
		/// 将蚂蚁加入卡牌库
		/// </summary>
		public const int STR_10601 = 10601;
		/// <summary>
		/// 将蚂蚁加入卡牌库
		/// </summary>
		public const int STR_10603 = 10603;
		/// <summary>
		/// 召唤了蚂蚁！
		/// </summary>
		public const int STR_10604 = 10604;
		/// <summary>
		/// 将魔音女妖加入cardpoo
		/// </summary>
		public const int STR_10605 = 10605;
		/// <summary>
		/// 袭击
		/// </summary>
		public const int STR_10606 = 10606;
		/// <summary>
		/// 将火女加入cardpool
		/// </summary>
		public const int STR_10607 = 10607;
		/// <summary>
		/// 修补
		/// </summary>
		public const int STR_10608 = 10608;
		/// <summary>
		/// 将矮人加入cardpool
		/// </summary>
		public const int STR_10609 = 10609;
		/// <summary>
		/// 镖师
		/// </summary>
		public const int STR_10610 = 10610;
		/// <summary>
		/// 值得信赖的人
		/// </summary>
		public const int STR_10611 = 10611;
		/// <summary>
		/// EnemyLoot
		/// </summary>
		public const int STR_10612 = 10612;
		/// <summary>
		/// 路西法的压迫
		/// </summary>
		public const int STR_11000 = 11000;
		/// <summary>
		/// 由坚强的意志转化的邪恶的信仰
		/// </summary>
		public const int STR_11001 = 11001;
		/// <summary>
		/// 死对头志能-1
		/// </summary>
		public const int STR_11002 = 11002;
		/// <summary>
		/// 迷雾巡逻
		/// </summary>
		public const int STR_11003 = 11003;
		/// <summary>
		/// 番茄时钟后期
		/// </summary>
		public const int STR_11004 = 11004;
		/// <summary>
		/// 巴比伦搅拌机
		/// </summary>
		public const int STR_11005 = 11005;
		/// <summary>
		/// 摧毁
		/// </summary>
		public const int STR_11006 = 11006;
		/// <summary>
		/// 造成1回合speedef固定伤害
		/// </summary>
		public const int STR_11007 = 11007;
		/// <summary>
		/// 造成伤害
		/// </summary>
		public const int STR_11008 = 11008;
		/// <summary>
		/// 攻击+夜歌
		/// </summary>
		public const int STR_11009 = 11009;
		/// <summary>
		/// 强行解封
		/// </summary>
		public const int STR_11010 = 11010;
		/// <summary>
		/// 银界l2攻击
		/// </summary>
		public const int STR_11500 = 11500;
		/// <summary>
		/// 锁定{0}阻挡2次下次伤害
		/// </summary>
		public const int STR_11501 = 11501;
		/// <summary>
		/// 将{0}颜料1,2,3加入cardpoolduration
		/// </summary>
		public const int STR_11502 = 11502;
		/// <summary>
		/// 夺颜料攻击+护盾+3
		/// </summary>
		public const int STR_11503 = 11503;
		/// <summary>
		/// 循环历史
		/// </summary>
		public const int STR_11504 = 11504;
		/// <summary>
		/// 检测到意图,全部回血
		/// </summary>
		public const int STR_12001 = 12001;
		/// <summary>
		/// 将白雪巨人加入cardpool
		/// </summary>
		public const int STR_12002 = 12002;
		/// <summary>
		/// 加入卡牌库
		/// </summary>
		public const int STR_12003 = 12003;
		/// <summary>
		/// 剥离
		/// </summary>
		public const int STR_12004 = 12004;
		/// <summary>
		/// 集火
		/// </summary>
		public const int STR_12005 = 12005;
		/// <summary>
		/// 对方战士技能增强领袖
		/// </summary>
		public const int STR_12006 = 12006;
		/// <summary>
		/// 你开始实验角色，当你第二回合出牌时，你将获得两位一样的角色
		/// </summary>
		public const int STR_12007 = 12007;
		/// <summary>
		/// 温室花朵
		/// </summary>
		public const int STR_12008 = 12008;
		/// <summary>
		/// 当你第一回合时加入2张精神损耗到手牌
		/// </summary>
		public const int STR_13004 = 13004;
		/// <summary>
		/// 当你第一回合时加入2张反应序列到手牌
		/// </summary>
		public const int STR_13005 = 13005;
		/// <summary>
		/// 当你第一回合时加入2张风暴代码到手牌
		/// </summary>
		public const int STR_13006 = 13006;
		/// <summary>
		/// 致远者l1
		/// </summary>
		public const int STR_13007 = 13007;
		/// <summary>
		/// 重度镇静
		/// </summary>
		public const int STR_13008 = 13008;
		/// <summary>
		/// 免疫isparalysis或sleepandconfusion或iscannotactit
		/// </summary>
		public const int STR_13009 = 13009;
		/// <summary>
		/// 血祭超频
		/// </summary>
		public const int STR_13010 = 13010;
		/// <summary>
		/// 生命以夺取注视者的体力来维持启动注视者
		/// </summary>
		public const int STR_13011 = 13011;
		/// <summary>
		/// 君临事件在第四敌人回合之传送至场内随机空格并含有2层猛毒
		/// </summary>
		public const int STR_14001 = 14001;
		/// <summary>
		/// 设置ef动画参数，为当前能量+新能量
		/// </summary>
		public const int STR_14002 = 14002;
		/// <summary>
		/// 君临消耗4次攻击力-5
		/// </summary>
		public const int STR_14003 = 14003;
		/// <summary>
		/// 非理性感染
		/// </summary>
		public const int STR_14004 = 14004;
		/// <summary>
		/// 释放
		/// </summary>
		public const int STR_15000 = 15000;
		/// <summary>
		/// 醉魂营业
		/// </summary>
		public const int STR_15001 = 15001;
		/// <summary>
		/// 美蝶赶来
		/// </summary>
		public const int STR_15002 = 15002;
		/// <summary>
		/// 赶尽杀绝
		/// </summary>
		public const int STR_15003 = 15003;
		/// <summary>
		/// 愤怒之火
		/// </summary>
		public const int STR_15004 = 15004;
		/// <summary>
		/// 施加了
		/// </summary>
		public const int STR_15005 = 15005;
		/// <summary>
		/// 昏迷成功了
		/// </summary>
		public const int STR_15006 = 15006;
		/// <summary>
		/// 无效
		/// </summary>
		public const int STR_15007 = 15007;
		/// <summary>
		/// 睡眠成功了
		/// </summary>
		public const int STR_15008 = 15008;
		/// <summary>
		/// 印记
		/// </summary>
		public const int STR_15009 = 15009;
		/// <summary>
		/// 停止召唤
		/// </summary>
		public const int STR_15010 = 15010;
		/// <summary>
		/// 点我给{0}抓死
		/// </summary>
		public const int STR_15011 = 15011;
		/// <summary>
		/// 护盾抵消了一次攻击
		/// </summary>
		public const int STR_15012 = 15012;
		/// <summary>
		/// 无懈可击
		/// </summary>
		public const int STR_15013 = 15013;
		/// <summary>
		/// 攻击攻击
		/// </summary>
		public const int STR_15014 = 15014;
		/// <summary>
		/// 护盾抵消了一次状态
		/// </summary>
		public const int STR_15015 = 15015;
		/// <summary>
		/// 你过于执着力量
		/// </summary>
		public const int STR_15016 = 15016;
		/// <summary>
		/// 你获得印记
		/// </summary>
		public const int STR_15017 = 15017;
		/// <summary>
		/// 不要停下脚步
		/// </summary>
		public const int STR_15018 = 15018;
		/// <summary>
		/// 防御被削弱拭目以待
		/// </summary>
		public const int STR_15019 = 15019;
		/// <summary>
		/// 替换
		/// </summary>
		public const int STR_15020 = 15020;
		/// <summary>
		/// 以防万一
		/// </summary>
		public const int STR_15021 = 15021;
		/// <summary>
		/// 副本了
		/// </summary>
		public const int STR_15022 = 15022;
		/// <summary>
		/// 敌方负面效果因此减免
		/// </summary>
		public const int STR_15023 = 15023;
		/// <summary>
		/// 顾虑自身x4
		/// </summary>
		public const int STR_15024 = 15024;
		/// <summary>
		/// 本次攻击已确保为crit
		/// </summary>
		public const int STR_15025 = 15025;
		/// <summary>
		/// 溶解速度增加50%
		/// </summary>
		public const int STR_15026 = 15026;
		/// <summary>
		/// 护盾生效
		/// </summary>
		public const int STR_15027 = 15027;
		/// <summary>
		/// 火焰冲击
		/// </summary>
		public const int STR_15028 = 15028;
		/// <summary>
		/// 全体获得状态
		/// </summary>
		public const int STR_15029 = 15029;
		/// <summary>
		/// 打击
		/// </summary>
		public const int STR_15030 = 15030;
		/// <summary>
		/// 丢弃
		/// </summary>
		public const int STR_15031 = 15031;
		/// <summary>
		/// 划破
		/// </summary>
		public const int STR_15032 = 15032;
		/// <summary>
		/// 遗忘
		/// </summary>
		public const int STR_15033 = 15033;
		/// <summary>
		/// 能量波动
		/// </summary>
		public const int STR_15034 = 15034;
		/// <summary>
		/// 装填不足请稍后
		/// </summary>
		public const int STR_15035 = 15035;
		/// <summary>
		/// 竖起大拇指
		/// </summary>
		public const int STR_15036 = 15036;
		/// <summary>
		/// 命运牵引
		/// </summary>
		public const int STR_15037 = 15037;
		/// <summary>
		/// 争夺天下
		/// </summary>
		public const int STR_15038 = 15038;
		/// <summary>
		/// 消耗1貂皮给移动到目的地
		/// </summary>
		public const int STR_15039 = 15039;
		/// <summary>
		/// 移动完成
		/// </summary>
		public const int STR_15040 = 15040;
		/// <summary>
		/// 你的手牌上限已减少
		/// </summary>
		public const int STR_15041 = 15041;
		/// <summary>
		/// 你的牌库已空
		/// </summary>
		public const int STR_15042 = 15042;
		/// <summary>
		/// 驱逐
		/// </summary>
		public const int STR_15043 = 15043;
		/// <summary>
		/// 沉默
		/// </summary>
		public const int STR_15044 = 15044;
		/// <summary>
		/// 混乱
		/// </summary>
		public const int STR_15045 = 15045;
		/// <summary>
		/// 潜在
		/// </summary>
		public const int STR_15046 = 15046;
		/// <summary>
		/// 净化
		/// </summary>
		public const int STR_15047 = 15047;
		/// <summary>
		/// 偷貂皮
		/// </summary>
		public const int STR_15048 = 15048;
		/// <summary>
		/// 衰弱
		/// </summary>
		public const int STR_15049 = 15049;
		/// <summary>
		/// 战争结束
		/// </summary>
		public const int STR_15500 = 15500;
		/// <summary>
		/// 获得了
		/// </summary>
		public const int STR_15501 = 15501;
		/// <summary>
		/// 名望
		/// </summary>
		public const int STR_15502 = 15502;
		/// <summary>
		/// 攻{0}城{1}发
		/// </summary>
		public const int STR_15503 = 15503;
		/// <summary>
		/// 继续造成
		/// </summary>
		public const int STR_15504 = 15504;
		/// <summary>
		/// 传送攻击
		/// </summary>
		public const int STR_15505 = 15505;
		/// <summary>
		/// 感染
		/// </summary>
		public const int STR_15506 = 15506;
		/// <summary>
		/// 灼烧状态
		/// </summary>
		public const int STR_15507 = 15507;
		/// <summary>
		/// 真实伤害
		/// </summary>
		public const int STR_15508 = 15508;
		/// <summary>
		/// 烂掉
		/// </summary>
		public const int STR_15509 = 15509;
		/// <summary>
		/// 无状态
		/// </summary>
		public const int STR_16000 = 16000;
		/// <summary>
		/// 生气了
		/// </summary>
		public const int STR_16001 = 16001;
		/// <summary>
		/// 锁微
		/// </summary>
		public const int STR_16002 = 16002;
		/// <summary>
		/// 锁微了
		/// </summary>
		public const int STR_16003 = 16003;
		/// <summary>
		/// 弓微
		/// </summary>
		public const int STR_16004 = 16004;
		/// <summary>
		/// 弓微了
		/// </summary>
		public const int STR_16005 = 16005;
		/// <summary>
		/// 寒微
		/// </summary>
		public const int STR_16006 = 16006;
		/// <summary>
		/// 寒微了
		/// </summary>
		public const int STR_16007 = 16007;
		/// <summary>
		/// 毒
		/// </summary>
		public const int STR_16008 = 16008;
		/// <summary>
		/// 中毒了
		/// </summary>
		public const int STR_16009 = 16009;
		/// <summary>
		/// 恐
		/// </summary>
		public const int STR_16010 = 16010;
		/// <summary>
		/// 寒惧了
		/// </summary>
		public const int STR_16011 = 16011;
		/// <summary>
		/// 懵
		/// </summary>
		public const int STR_16012 = 16012;
		/// <summary>
		/// 懵懂了
		/// </summary>
		public const int STR_16013 = 16013;
		/// <summary>
		/// 虚弱
		/// </summary>
		public const int STR_16014 = 16014;
		/// <summary>
		/// 神需
		/// </summary>
		public const int STR_16015 = 16015;
		/// <summary>
		/// 神需了
		/// </summary>
		public const int STR_16016 = 16016;
		/// <summary>
		/// 凝滞
		/// </summary>
		public const int STR_16017 = 16017;
		/// <summary>
		/// 对你造成额外
		/// </summary>
		public const int STR_16018 = 16018;
		/// <summary>
		/// 眩晕
		/// </summary>
		public const int STR_16019 = 16019;
		/// <summary>
		/// 天雷之劫来袭~~~
		/// </summary>
		public const int STR_16020 = 16020;
		/// <summary>
		/// 盛怒
		/// </summary>
		public const int STR_16021 = 16021;
		/// <summary>
		/// 免疫所有减益
		/// </summary>
		public const int STR_16022 = 16022;
		/// <summary>
		/// 意外
		/// </summary>
		public const int STR_16023 = 16023;
		/// <summary>
		/// 意外了
		/// </summary>
		public const int STR_16024 = 16024;
		/// <summary>
		/// 受到来自{0}的溶解诅咒影响
		/// </summary>
		public const int STR_16025 = 16025;
		/// <summary>
		/// 绝对零度
		/// </summary>
		public const int STR_16026 = 16026;
		/// <summary>
		/// 绝对零度正在蓄力……
		/// </summary>
		public const int STR_16027 = 16027;
		/// <summary>
		/// 小丑
		/// </summary>
		public const int STR_16028 = 16028;
		/// <summary>
		/// 小丑不见了！
		/// </summary>
		public const int STR_16029 = 16029;
		/// <summary>
		/// 开始冷静
		/// </summary>
		public const int STR_16030 = 16030;
		/// <summary>
		/// 结束冷静
		/// </summary>
		public const int STR_16031 = 16031;
		/// <summary>
		/// 防护
		/// </summary>
		public const int STR_16032 = 16032;
		/// <summary>
		/// 受到防护
		/// </summary>
		public const int STR_16033 = 16033;
		/// <summary>
		/// 覆盖属性
		/// </summary>
		public const int STR_16034 = 16034;
		/// <summary>
		/// 受到覆盖属性影响
		/// </summary>
		public const int STR_16035 = 16035;
		/// <summary>
		/// 升级了
		/// </summary>
		public const int STR_16036 = 16036;
		/// <summary>
		/// 对你造成额外
		/// </summary>
		public const int STR_16037 = 16037;
		/// <summary>
		/// 负面
		/// </summary>
		public const int STR_16038 = 16038;
		/// <summary>
		/// 染血
		/// </summary>
		public const int STR_16039 = 16039;
		/// <summary>
		/// 染血咯
		/// </summary>
		public const int STR_16040 = 16040;
		/// <summary>
		/// 益气
		/// </summary>
		public const int STR_16041 = 16041;
		/// <summary>
		/// 道空
		/// </summary>
		public const int STR_16042 = 16042;
		/// <summary>
		/// 道空了
		/// </summary>
		public const int STR_16043 = 16043;
		/// <summary>
		/// 治疗减少
		/// </summary>
		public const int STR_16044 = 16044;
		/// <summary>
		/// 受到来自{0}的重度治疗效率减少的诅咒影响
		/// </summary>
		public const int STR_16045 = 16045;
		/// <summary>
		/// 倦怠
		/// </summary>
		public const int STR_16046 = 16046;
		/// <summary>
		/// 黑色旋风
		/// </summary>
		public const int STR_16047 = 16047;
		/// <summary>
		/// 游走
		/// </summary>
		public const int STR_16048 = 16048;
		/// <summary>
		/// 沉默
		/// </summary>
		public const int STR_16049 = 16049;
		/// <summary>
		/// 宿命
		/// </summary>
		public const int STR_16050 = 16050;
		/// <summary>
		/// 毁灭宿命
		/// </summary>
		public const int STR_16051 = 16051;
		/// <summary>
		/// 共赴黄泉
		/// </summary>
		public const int STR_16052 = 16052;
		/// <summary>
		/// 自我吐槽中
		/// </summary>
		public const int STR_16053 = 16053;
		/// <summary>
		/// 自我吐槽结束
		/// </summary>
		public const int STR_16054 = 16054;
		/// <summary>
		/// 枷锁
		/// </summary>
		public const int STR_16055 = 16055;
		/// <summary>
		/// 打破枷锁
		/// </summary>
		public const int STR_16056 = 16056;
		/// <summary>
		/// 天敌
		/// </summary>
		public const int STR_16057 = 16057;
		/// <summary>
		/// 天敌出现！
		/// </summary>
		public const int STR_16058 = 16058;
		/// <summary>
		/// 时耐
		/// </summary>
		public const int STR_16059 = 16059;
		/// <summary>
		/// 石化
		/// </summary>
		public const int STR_16060 = 16060;
		/// <summary>
		/// 石化了
		/// </summary>
		public const int STR_16061 = 16061;
		/// <summary>
		/// 灭神召唤
		/// </summary>
		public const int STR_16062 = 16062;
		/// <summary>
		/// 幻灭之力已收拢
		/// </summary>
		public const int STR_16063 = 16063;
		/// <summary>
		/// 席德
		/// </summary>
		public const int STR_16064 = 16064;
		/// <summary>
		/// ！
		/// </summary>
		public const int STR_16065 = 16065;
		/// <summary>
		/// 挥舞
		/// </summary>
		public const int STR_16066 = 16066;
		/// <summary>
		/// 符文
		/// </summary>
		public const int STR_16067 = 16067;
		/// <summary>
		/// 学会了被遗忘的
		/// </summary>
		public const int STR_16068 = 16068;
		/// <summary>
		/// 燃烧
		/// </summary>
		public const int STR_16069 = 16069;
		/// <summary>
		/// 遭受
		/// </summary>
		public const int STR_16070 = 16070;
		/// <summary>
		/// 点燃
		/// </summary>
		public const int STR_16071 = 16071;
		/// <summary>
		/// 伤害
		/// </summary>
		public const int STR_16072 = 16072;
		/// <summary>
		/// 化渣
		/// </summary>
		public const int STR_16073 = 16073;
		/// <summary>
		/// 点你一下就化渣
		/// </summary>
		public const int STR_16074 = 16074;
		/// <summary>
		/// 烈焰
		/// </summary>
		public const int STR_16075 = 16075;
		/// <summary>
		/// 攻击力提升
		/// </summary>
		public const int STR_16076 = 16076;
		/// <summary>
		/// 立场
		/// </summary>
		public const int STR_16077 = 16077;
		/// <summary>
		/// 变更了
		/// </summary>
		public const int STR_16078 = 16078;
		/// <summary>
		/// 池鱼
		/// </summary>
		public const int STR_16079 = 16079;
		/// <summary>
		/// 弹出了
		/// </summary>
		public const int STR_16080 = 16080;
		/// <summary>
		/// 积蓄力量
		/// </summary>
		public const int STR_16081 = 16081;
		/// <summary>
		/// 积蓄力量中……
		/// </summary>
		public const int STR_16082 = 16082;
		/// <summary>
		/// 条纹
		/// </summary>
		public const int STR_16083 = 16083;
		/// <summary>
		/// 消灭了
		/// </summary>
		public const int STR_16084 = 16084;
		/// <summary>
		/// 沉默
		/// </summary>
		public const int STR_16085 = 16085;
		/// <summary>
		/// 竞技
		/// </summary>
		public const int STR_16086 = 16086;
		/// <summary>
		/// 开始竞技
		/// </summary>
		public const int STR_16087 = 16087;
		/// <summary>
		/// 互换
		/// </summary>
		public const int STR_16088 = 16088;
		/// <summary>
		/// 守护
		/// </summary>
		public const int STR_16089 = 16089;
		/// <summary>
		/// 守护起来了
		/// </summary>
		public const int STR_16090 = 16090;
		/// <summary>
		/// 燃烧创伤
		/// </summary>
		public const int STR_16091 = 16091;
		/// <summary>
		/// 努力对抗
		/// </summary>
		public const int STR_16092 = 16092;
		/// <summary>
		/// 超载
		/// </summary>
		public const int STR_16093 = 16093;
		/// <summary>
		/// 出现了！
		/// </summary>
		public const int STR_16094 = 16094;
		/// <summary>
		/// 末日血瞳制裁
		/// </summary>
		public const int STR_16095 = 16095;
		/// <summary>
		/// 洞察
		/// </summary>
		public const int STR_16096 = 16096;
		/// <summary>
		/// 当你经验等于{0}等级提升到{1}，对战中怒气达到最大，可释放终结技能[{2}]
		/// </summary>
		public const int STR_16401 = 16401;
		/// <summary>
		/// 每次打出超频牌后使场上所有单位获得护盾，免疫控制
		/// </summary>
		public const int STR_16402 = 16402;
		/// <summary>
		/// 本局游戏每回合开始攻击力+1
		/// </summary>
		public const int STR_16403 = 16403;
		/// <summary>
		/// 本局行动时，抽到{0}数量的牌
		/// </summary>
		public const int STR_16404 = 16404;
		/// <summary>
		/// 对战时攻击生命低于20%的目标，必定暴击
		/// </summary>
		public const int STR_16405 = 16405;
		/// <summary>
		/// 每4回合获得1点体力
		/// </summary>
		public const int STR_16406 = 16406;
		/// <summary>
		/// 对战时，在行动阶段弃牌时，增加手牌上限1
		/// </summary>
		public const int STR_16407 = 16407;
		/// <summary>
		/// 手牌上限-3，每回合开始伤害+10
		/// </summary>
		public const int STR_16408 = 16408;
		/// <summary>
		/// 使牌库中随机牌加入手牌，手牌中随机牌加入牌库，角色体力生命+1
		/// </summary>
		public const int STR_16409 = 16409;
		/// <summary>
		/// 游戏开始随机清除1单位状态
		/// </summary>
		public const int STR_16410 = 16410;
		/// <summary>
		/// 每次打出精神损耗牌时使对方随机减少1体力
		/// </summary>
		public const int STR_16411 = 16411;
		/// <summary>
		/// 对战时牌库中随机1牌到付与此时手牌数的升级数
		/// </summary>
		public const int STR_16412 = 16412;
		/// <summary>
		/// 精神损耗牌遇到卡包自动升级
		/// </summary>
		public const int STR_16413 = 16413;
		/// <summary>
		/// 增加一件防具装备
		/// </summary>
		public const int STR_16414 = 16414;
		/// <summary>
		/// 加入一种道具，持续20回合
		/// </summary>
		public const int STR_16415 = 16415;
		/// <summary>
		/// 具备EX属性，属性遭到削弱时减少0.5削弱数值
		/// </summary>
		public const int STR_16416 = 16416;
		/// <summary>
		/// 到达终点或碰到MAP最后燃烧状态的卡牌状态增强1.5倍
		/// </summary>
		public const int STR_16417 = 16417;
		/// <summary>
		/// 获得一次额外的洗牌，额外从道具区/预警区清除1个状态
		/// </summary>
		public const int STR_16418 = 16418;
		/// <summary>
		/// 每回合结束清除1种随机debuff
		/// </summary>
		public const int STR_16419 = 16419;
		/// <summary>
		/// 治疗效果是常规效果的2倍，角色行动结束时随机增加1张{0}卡
		/// </summary>
		public const int STR_16420 = 16420;
		/// <summary>
		/// 当角色有护盾时，护盾上限所有的增益一半转化为护盾实体，直到护盾实体被击破，持续跟随
		/// </summary>
		public const int STR_16421 = 16421;
		/// <summary>
		/// 抽卡路过时抽了新的卡得出牌点恢复50，连续采摘时拥有属性减半失败10开始累计
		/// </summary>
		public const int STR_16422 = 16422;
		/// <summary>
		/// 使用石头类型对应使用3采集阶段的本人已探索
		/// </summary>
		public const int STR_16423 = 16423;
		/// <summary>
		/// 甜美领地
		/// </summary>
		public const int STR_16424 = 16424;
		/// <summary>
		/// 伶牙先发制人
		/// </summary>
		public const int STR_16425 = 16425;
		/// <summary>
		/// 本局游戏3回合随机出一个未拥有的第一种
		/// </summary>
		public const int STR_16426 = 16426;
		/// <summary>
		/// 千变万化
		/// </summary>
		public const int STR_16427 = 16427;
		/// <summary>
		/// 因为感染0使用消耗自身生命万灵自动创世消耗自身生命
		/// </summary>
		public const int STR_16428 = 16428;
		/// <summary>
		/// 汇通天下石机制
		/// </summary>
		public const int STR_16429 = 16429;
		/// <summary>
		/// 连续采摘时拥有属性历史记录时间
		/// </summary>
		public const int STR_16430 = 16430;
		/// <summary>
		/// 伶牙清水触发战争石机制
		/// </summary>
		public const int STR_16431 = 16431;
		/// <summary>
		/// 当对方回合卡牌消耗小于造成总伤害小于
		/// </summary>
		public const int STR_16501 = 16501;
		/// <summary>
		/// 只要处于loveat状态获得取衰弱转化为
		/// </summary>
		public const int STR_16502 = 16502;
		/// <summary>
		/// 可升级为随机带升级的卡牌
		/// </summary>
		public const int STR_16503 = 16503;
		/// <summary>
		/// 每回合结束数值少失去
		/// </summary>
		public const int STR_16504 = 16504;
		/// <summary>
		/// 每抽一张手牌这整个回合攻速降低
		/// </summary>
		public const int STR_16505 = 16505;
		/// <summary>
		/// 把攻击力更换为结算伤害保留元素带来的分类本次触发获取1张超频
		/// </summary>
		public const int STR_16506 = 16506;
		/// <summary>
		/// 使用此卡获得
		/// </summary>
		public const int STR_16507 = 16507;
		/// <summary>
		/// 消耗当前缺失体力的
		/// </summary>
		public const int STR_16508 = 16508;
		/// <summary>
		/// 本回合连续次数本回合随机获得造成总伤害小于
		/// </summary>
		public const int STR_16509 = 16509;
		/// <summary>
		/// 每出1次
		/// </summary>
		public const int STR_16510 = 16510;
		/// <summary>
		/// 重绘场景自带云雾
		/// </summary>
		public const int STR_16511 = 16511;
		/// <summary>
		/// 重绘场景将背景音乐更换为赛博歌曲
		/// </summary>
		public const int STR_16512 = 16512;
		/// <summary>
		/// 重绘的场景界面会伴随季节自动更换至相应的场景和背景音乐
		/// </summary>
		public const int STR_16513 = 16513;
		/// <summary>
		/// 每有一张卡会在出牌时
		/// </summary>
		public const int STR_16514 = 16514;
		/// <summary>
		/// 本回合进攻自增
		/// </summary>
		public const int STR_17000 = 17000;
		/// <summary>
		/// 根据生碎心
		/// </summary>
		public const int STR_17001 = 17001;
		/// <summary>
		/// 满志
		/// </summary>
		public const int STR_17002 = 17002;
		/// <summary>
		/// 给角色自己叠加赛博BUFF
		/// </summary>
		public const int STR_17003 = 17003;
		/// <summary>
		/// 有1层失败定理时
		/// </summary>
		public const int STR_17004 = 17004;
		/// <summary>
		/// 手牌中的此牌获得超频时
		/// </summary>
		public const int STR_17005 = 17005;
		/// <summary>
		/// 食肠
		/// </summary>
		public const int STR_17006 = 17006;
		/// <summary>
		/// 使牌组中的深渊牌1张牌随机出1点伤害
		/// </summary>
		public const int STR_17007 = 17007;
		/// <summary>
		/// 每消耗1个功法点数
		/// </summary>
		public const int STR_17008 = 17008;
		/// <summary>
		/// 对未拥有的技能伤害
		/// </summary>
		public const int STR_17009 = 17009;
		/// <summary>
		/// 意图随机无名深渊攻击
		/// </summary>
		public const int STR_17010 = 17010;
		/// <summary>
		/// 若手牌中没有深渊牌
		/// </summary>
		public const int STR_17011 = 17011;
		/// <summary>
		/// 获得神钩
		/// </summary>
		public const int STR_17012 = 17012;
		/// <summary>
		/// 神钩查缺
		/// </summary>
		public const int STR_17013 = 17013;
		/// <summary>
		/// 神钩输数
		/// </summary>
		public const int STR_17014 = 17014;
		/// <summary>
		/// 害怕
		/// </summary>
		public const int STR_17015 = 17015;
		/// <summary>
		/// 造成效果
		/// </summary>
		public const int STR_17016 = 17016;
		/// <summary>
		/// 获得随机3张带升级的卡牌造成自身生命的
		/// </summary>
		public const int STR_17017 = 17017;
		/// <summary>
		/// 获得1张无法消失状态的卡牌
		/// </summary>
		public const int STR_17018 = 17018;
		/// <summary>
		/// 升级状态牌
		/// </summary>
		public const int STR_17019 = 17019;
		/// <summary>
		/// 升级手牌中的状态牌卡牌状态归零获得1张暗面余波
		/// </summary>
		public const int STR_17020 = 17020;
		/// <summary>
		/// 根据生碎心1若本回合没有使用
		/// </summary>
		public const int STR_17021 = 17021;
		/// <summary>
		/// 根据生碎心2若本回合没有使用
		/// </summary>
		public const int STR_17022 = 17022;
		/// <summary>
		/// 密谈机制
		/// </summary>
		public const int STR_17501 = 17501;
		/// <summary>
		/// 装备解封
		/// </summary>
		public const int STR_17502 = 17502;
		/// <summary>
		/// 此回合1
		/// </summary>
		public const int STR_18000 = 18000;
		/// <summary>
		/// 本回合任意1单位拥有4状态被强化
		/// </summary>
		public const int STR_18001 = 18001;
		/// <summary>
		/// 若单位没有早存在状态状态覆盖为强化状态
		/// </summary>
		public const int STR_18002 = 18002;
		/// <summary>
		/// 此回合2
		/// </summary>
		public const int STR_18003 = 18003;
		/// <summary>
		/// 本回合1号角色拥有强化状态
		/// </summary>
		public const int STR_18004 = 18004;
		/// <summary>
		/// 此回合3
		/// </summary>
		public const int STR_18005 = 18005;
		/// <summary>
		/// 下回合相应角色额外获得强化状态
		/// </summary>
		public const int STR_18006 = 18006;
		/// <summary>
		/// 未拥有时只能选择第1回合至第
		/// </summary>
		public const int STR_18007 = 18007;
		/// <summary>
		/// 开始对方使用的可弃卡将弃牌转化为
		/// </summary>
		public const int STR_18008 = 18008;
		/// <summary>
		/// 张图火刑
		/// </summary>
		public const int STR_18009 = 18009;
		/// <summary>
		/// 张图焚魂
		/// </summary>
		public const int STR_18010 = 18010;
		/// <summary>
		/// 张图搅拌
		/// </summary>
		public const int STR_18011 = 18011;
		/// <summary>
		/// 张图旋风
		/// </summary>
		public const int STR_18012 = 18012;
		/// <summary>
		/// 张图反噬
		/// </summary>
		public const int STR_18013 = 18013;
		/// <summary>
		/// 张图冰封
		/// </summary>
		public const int STR_18014 = 18014;
		/// <summary>
		/// 不要卸载
		/// </summary>
		public const int STR_18015 = 18015;
		/// <summary>
		/// 善美的选择
		/// </summary>
		public const int STR_18016 = 18016;
		/// <summary>
		/// 开始掩护阶段
		/// </summary>
		public const int STR_18017 = 18017;
		/// <summary>
		/// 已出现提升伤害
		/// </summary>
		public const int STR_18018 = 18018;
		/// <summary>
		/// 本回合牌库中的
		/// </summary>
		public const int STR_18019 = 18019;
		/// <summary>
		/// 本回合卡牌额外加入手牌
		/// </summary>
		public const int STR_18020 = 18020;
		/// <summary>
		/// 连击后半
		/// </summary>
		public const int STR_18021 = 18021;
		/// <summary>
		/// 某张牌置于卡堆顶部
		/// </summary>
		public const int STR_18022 = 18022;
		/// <summary>
		/// 卡牌的消失修改为随机弃置
		/// </summary>
		public const int STR_18023 = 18023;
		/// <summary>
		/// 获得1张余烬
		/// </summary>
		public const int STR_18024 = 18024;
		/// <summary>
		/// 强化办事效率
		/// </summary>
		public const int STR_18025 = 18025;
		/// <summary>
		/// 寒冰剑客
		/// </summary>
		public const int STR_18026 = 18026;
		/// <summary>
		/// 进入反抗阶段
		/// </summary>
		public const int STR_18027 = 18027;
		/// <summary>
		/// 春之印记
		/// </summary>
		public const int STR_18028 = 18028;
		/// <summary>
		/// 随机清除手牌中
		/// </summary>
		public const int STR_18029 = 18029;
		/// <summary>
		/// 金色毁灭弹
		/// </summary>
		public const int STR_18030 = 18030;
		/// <summary>
		/// 必定命中
		/// </summary>
		public const int STR_18031 = 18031;
		/// <summary>
		/// 头节点攻击时
		/// </summary>
		public const int STR_18032 = 18032;
		/// <summary>
		/// 伤害提高
		/// </summary>
		public const int STR_18033 = 18033;
		/// <summary>
		/// 随机移除1个周围6格地块
		/// </summary>
		public const int STR_18034 = 18034;
		/// <summary>
		/// 命中4次后
		/// </summary>
		public const int STR_18035 = 18035;
		/// <summary>
		/// 武器造成额外伤害转化为自身1层1级生命转化
		/// </summary>
		public const int STR_18036 = 18036;
		/// <summary>
		/// 带有灼烧状态使
		/// </summary>
		public const int STR_18037 = 18037;
		/// <summary>
		/// 本回合爆头率全玩家造成
		/// </summary>
		public const int STR_18038 = 18038;
		/// <summary>
		/// 攻击力和攻击速度趋向
		/// </summary>
		public const int STR_18039 = 18039;
		/// <summary>
		/// 除中心最初已放置于场上
		/// </summary>
		public const int STR_18040 = 18040;
		/// <summary>
		/// 随机出1张别出锦囊
		/// </summary>
		public const int STR_18041 = 18041;
		/// <summary>
		/// Ids 18042 and 18043 have no description, although their neighbours in the 18000 range
		/// do. Check the message table for their text before reusing them.
		/// </summary>
		public const int STR_18042 = 18042;
		/// <summary>
		/// The value must match an existing key in the message table, and its name suffix must stay
		/// equal to it.
		/// </summary>
		public const int STR_18043 = 18043;
		/// <summary>
		/// 会导致玩家的宝物系统 
		/// </summary>
		public const int STR_18044 = 18044;
		/// <summary>
		/// 随机额外攻击敌全体1次
		/// </summary>
		public const int STR_18045 = 18045;
		/// <summary>
		/// 自动攻击力造成总伤害加上
		/// </summary>
		public const int STR_18046 = 18046;
		/// <summary>
		/// 出牌作用效果
		/// </summary>
		public const int STR_18047 = 18047;
		/// <summary>
		/// 无法使用为
		/// </summary>
		public const int STR_18048 = 18048;
		/// <summary>
		/// 跳过之后
		/// </summary>
		public const int STR_18049 = 18049;
		/// <summary>
		/// 作用后方地块
		/// </summary>
		public const int STR_18050 = 18050;
		/// <summary>
		/// 场领没中简自相击出牌允许连击
		/// </summary>
		public const int STR_18051 = 18051;
		/// <summary>
		/// 周围没有单位则攻击最近的任一单位攻击上次命中的任意1个敌人
		/// </summary>
		public const int STR_18052 = 18052;
		/// <summary>
		/// 洗牌时将牌库中所有已经进入墓地的卡
		/// </summary>
		public const int STR_18053 = 18053;
		/// <summary>
		/// 攻击时40
		/// </summary>
		public const int STR_18054 = 18054;
		/// <summary>
		/// 绝对宿命机制
		/// </summary>
		public const int STR_18055 = 18055;
		/// <summary>
		/// 获得1张{0}类
		/// </summary>
		public const int STR_18501 = 18501;
		/// <summary>
		/// 浓郁燃烧
		/// </summary>
		public const int STR_19001 = 19001;
		/// <summary>
		/// 击穿安全壳
		/// </summary>
		public const int STR_19002 = 19002;
		/// <summary>
		/// 技能造成伤害
		/// </summary>
		public const int STR_19003 = 19003;
		/// <summary>
		/// 造成基础伤害
		/// </summary>
		public const int STR_19004 = 19004;
		/// <summary>
		/// 造成额外伤害
		/// </summary>
		public const int STR_19005 = 19005;
		/// <summary>
		/// 对方领袖
		/// </summary>
		public const int STR_19006 = 19006;
		/// <summary>
		/// 攻击时抽到深渊
		/// </summary>
		public const int STR_19007 = 19007;
		/// <summary>
		/// 随机弃5牌
		/// </summary>
		public const int STR_19008 = 19008;
		/// <summary>
		/// 救世主类可以无限出牌
		/// </summary>
		public const int STR_19501 = 19501;
		/// <summary>
		/// 本回合若再次执行会破坏规则
		/// </summary>
		public const int STR_19502 = 19502;
		/// <summary>
		/// 其他人都死鱼
		/// </summary>
		public const int STR_19503 = 19503;
		/// <summary>
		/// 荒野猎手类迷雾1
		/// </summary>
		public const int STR_19504 = 19504;
		/// <summary>
		/// 迷雾2
		/// </summary>
		public const int STR_19505 = 19505;
		/// <summary>
		/// 荒野猎手类迷雾3
		/// </summary>
		public const int STR_19506 = 19506;
		/// <summary>
		/// 迷雾4
		/// </summary>
		public const int STR_19507 = 19507;
		/// <summary>
		/// 荒野猎手类失败机制1
		/// </summary>
		public const int STR_19508 = 19508;
		/// <summary>
		/// 失败机制2
		/// </summary>
		public const int STR_19509 = 19509;
		/// <summary>
		/// 技能创意支配
		/// </summary>
		public const int STR_19510 = 19510;
		/// <summary>
		/// 创意增加
		/// </summary>
		public const int STR_19511 = 19511;
		/// <summary>
		/// 荒野猎手类陷阱1
		/// </summary>
		public const int STR_19512 = 19512;
		/// <summary>
		/// 陷阱2
		/// </summary>
		public const int STR_19513 = 19513;
		/// <summary>
		/// 陷阱3
		/// </summary>
		public const int STR_19514 = 19514;
		/// <summary>
		/// 陷阱4-1
		/// </summary>
		public const int STR_19515 = 19515;
		/// <summary>
		/// 陷阱4-2
		/// </summary>
		public const int STR_19516 = 19516;
		/// <summary>
		/// 荒野猎手类岩浆之路1
		/// </summary>
		public const int STR_19517 = 19517;
		/// <summary>
		/// 岩浆之路2
		/// </summary>
		public const int STR_19518 = 19518;
		/// <summary>
		/// 岩浆之路3
		/// </summary>
		public const int STR_19519 = 19519;
		/// <summary>
		/// 岩浆之路4
		/// </summary>
		public const int STR_19520 = 19520;
		/// <summary>
		/// 岩浆之路5
		/// </summary>
		public const int STR_19521 = 19521;
		/// <summary>
		/// 荒野猎手类背盾1
		/// </summary>
		public const int STR_19522 = 19522;
		/// <summary>
		/// 背盾2
		/// </summary>
		public const int STR_19523 = 19523;
		/// <summary>
		/// 背盾3-1
		/// </summary>
		public const int STR_19524 = 19524;
		/// <summary>
		/// 背盾3-2
		/// </summary>
		public const int STR_19525 = 19525;
		/// <summary>
		/// 背盾4
		/// </summary>
		public const int STR_19526 = 19526;
		/// <summary>
		/// silentinmap2
		/// </summary>
		public const int STR_20000 = 20000;
		/// <summary>
		/// 使用1张任意牌可使本回合打出额外的牌可使本回合可打牌上限增加1
		/// </summary>
		public const int STR_20001 = 20001;
		/// <summary>
		/// 消耗身体内部的血量则强行击破
		/// </summary>
		public const int STR_20002 = 20002;
		/// <summary>
		/// 无危险点数次攻击
		/// </summary>
		public const int STR_20003 = 20003;
		/// <summary>
		/// 有危险点数次攻击
		/// </summary>
		public const int STR_20004 = 20004;
		/// <summary>
		/// 本局游戏额外增加一张牌
		/// </summary>
		public const int STR_20005 = 20005;
		/// <summary>
		/// 本场2次的机制
		/// </summary>
		public const int STR_20006 = 20006;
		/// <summary>
		/// 1次的机制1-1
		/// </summary>
		public const int STR_20007 = 20007;
		/// <summary>
		/// 额外增加一张密钥牌
		/// </summary>
		public const int STR_20008 = 20008;
		/// <summary>
		/// 出卡时只要消耗20的体力
		/// </summary>
		public const int STR_25000 = 25000;
		/// <summary>
		/// 出卡后只要消耗30的体力
		/// </summary>
		public const int STR_25001 = 25001;
		/// <summary>
		/// 出卡后前两张只要消耗30的体力
		/// </summary>
		public const int STR_25002 = 25002;
		/// <summary>
		/// 出卡后第一张只要消耗20的体力
		/// </summary>
		public const int STR_25003 = 25003;
		/// <summary>
		/// 出卡后出特定卡牌只要消耗10的体力
		/// </summary>
		public const int STR_25004 = 25004;
		/// <summary>
		/// 如果玩家非新手玩家
		/// </summary>
		public const int STR_25005 = 25005;
		/// <summary>
		/// 使用1张木系的卡牌的情况下可出1张任意卡牌
		/// </summary>
		public const int STR_25006 = 25006;
		/// <summary>
		/// 出卡后出的第2张消1点体
		/// </summary>
		public const int STR_25007 = 25007;
		/// <summary>
		/// 非新手玩家出第5张卡取消消1点体
		/// </summary>
		public const int STR_25008 = 25008;
		/// <summary>
		/// silentinmap25000
		/// </summary>
		public const int STR_25009 = 25009;
		/// <summary>
		/// silentinmap251
		/// </summary>
		public const int STR_25010 = 25010;
		/// <summary>
		/// 本局必定为大数相减
		/// </summary>
		public const int STR_25011 = 25011;
		/// <summary>
		/// 抽卡机制10
		/// </summary>
		public const int STR_25012 = 25012;
		/// <summary>
		/// 抽卡机制11
		/// </summary>
		public const int STR_25013 = 25013;
		/// <summary>
		/// 抽卡机制12
		/// </summary>
		public const int STR_25014 = 25014;
		/// <summary>
		/// 抽卡机制13
		/// </summary>
		public const int STR_25015 = 25015;
		/// <summary>
		/// 抽卡机制14
		/// </summary>
		public const int STR_25016 = 25016;
		/// <summary>
		/// 抽卡机制15
		/// </summary>
		public const int STR_25017 = 25017;
		/// <summary>
		/// 抽卡机制16
		/// </summary>
		public const int STR_25018 = 25018;
		/// <summary>
		/// 抽卡机制17
		/// </summary>
		public const int STR_25019 = 25019;
		/// <summary>
		/// 抽卡机制18
		/// </summary>
		public const int STR_25020 = 25020;
		/// <summary>
		/// 抽卡机制19
		/// </summary>
		public const int STR_25021 = 25021;
		/// <summary>
		/// 抽卡机制20
		/// </summary>
		public const int STR_25022 = 25022;
		/// <summary>
		/// 抽卡机制21
		/// </summary>
		public const int STR_25023 = 25023;
		/// <summary>
		/// 抽卡机制22
		/// </summary>
		public const int STR_25024 = 25024;
		/// <summary>
		/// silentinmap25001
		/// </summary>
		public const int STR_25025 = 25025;
		/// <summary>
		/// 抽卡机制30
		/// </summary>
		public const int STR_25026 = 25026;
		/// <summary>
		/// 抽卡机制1
		/// </summary>
		public const int STR_25027 = 25027;
		/// <summary>
		/// 抽卡机制31
		/// </summary>
		public const int STR_25028 = 25028;
		/// <summary>
		/// 抽卡机制40
		/// </summary>
		public const int STR_25029 = 25029;
		/// <summary>
		/// 抽卡机制41
		/// </summary>
		public const int STR_25030 = 25030;
		/// <summary>
		/// 抽卡机制42
		/// </summary>
		public const int STR_25031 = 25031;
		/// <summary>
		/// 抽卡机制43
		/// </summary>
		public const int STR_25032 = 25032;
		/// <summary>
		/// 抽卡机制44
		/// </summary>
		public const int STR_25033 = 25033;
		/// <summary>
		/// silentinmap26000
		/// </summary>
		public const int STR_26000 = 26000;
		/// <summary>
		/// silentinmap26004
		/// </summary>
		public const int STR_26001 = 26001;
		/// <summary>
		/// silentinmap-2
		/// </summary>
		public const int STR_26002 = 26002;
		/// <summary>
		/// silentinmap31
		/// </summary>
		public const int STR_26003 = 26003;
		/// <summary>
		/// silentinmap32
		/// </summary>
		public const int STR_26004 = 26004;
		/// <summary>
		/// silentinmap46
		/// </summary>
		public const int STR_26005 = 26005;
		/// <summary>
		/// silentinmap29
		/// </summary>
		public const int STR_26006 = 26006;
		/// <summary>
		/// silentinmap30
		/// </summary>
		public const int STR_26007 = 26007;
		/// <summary>
		/// 实性
		/// </summary>
		public const int STR_26008 = 26008;
		/// <summary>
		/// 让出
		/// </summary>
		public const int STR_26009 = 26009;
		/// <summary>
		/// 虚性
		/// </summary>
		public const int STR_26010 = 26010;
		/// <summary>
		/// 保你天胡牌机制
		/// </summary>
		public const int STR_26011 = 26011;
		/// <summary>
		/// 造是效果
		/// </summary>
		public const int STR_26012 = 26012;
		/// <summary>
		/// 是非错觉层逃离
		/// </summary>
		public const int STR_26013 = 26013;
		/// <summary>
		/// 替是了你20的伤害是非错觉层侦查
		/// </summary>
		public const int STR_26014 = 26014;
		/// <summary>
		/// 是让你有2次衰弱的次数10的伤害写作
		/// </summary>
		public const int STR_26015 = 26015;
		/// <summary>
		/// 使用此卡可释放终极技能是非错觉层屡试不爽
		/// </summary>
		public const int STR_27000 = 27000;
		/// <summary>
		/// 自30起每一段体力她技开始对方领袖效力
		/// </summary>
		public const int STR_27001 = 27001;
		/// <summary>
		/// 杀死自身
		/// </summary>
		public const int STR_27002 = 27002;
		/// <summary>
		/// 白牌机制
		/// </summary>
		public const int STR_27003 = 27003;
		/// <summary>
		/// 黄牌机制
		/// </summary>
		public const int STR_27004 = 27004;
		/// <summary>
		/// 绿牌机制
		/// </summary>
		public const int STR_27005 = 27005;
		/// <summary>
		/// 帝可见2张牌
		/// </summary>
		public const int STR_27006 = 27006;
		/// <summary>
		/// 吃瓜
		/// </summary>
		public const int STR_27007 = 27007;
		/// <summary>
		/// 和木生1点体力
		/// </summary>
		public const int STR_27008 = 27008;
		/// <summary>
		/// 响应256
		/// </summary>
		public const int STR_27009 = 27009;
		/// <summary>
		/// 优秀功夫27010
		/// </summary>
		public const int STR_27010 = 27010;
		/// <summary>
		/// 剥夺
		/// </summary>
		public const int STR_27011 = 27011;
		/// <summary>
		/// 优秀功夫27012
		/// </summary>
		public const int STR_27012 = 27012;
		/// <summary>
		/// 沉睡蓝牌
		/// </summary>
		public const int STR_27013 = 27013;
		/// <summary>
		/// 沉睡黄牌
		/// </summary>
		public const int STR_27014 = 27014;
		/// <summary>
		/// 沉睡绿牌
		/// </summary>
		public const int STR_27015 = 27015;
		/// <summary>
		/// 沉睡红牌
		/// </summary>
		public const int STR_27016 = 27016;
		/// <summary>
		/// 主帅是非错觉层811
		/// </summary>
		public const int STR_28001 = 28001;
		/// <summary>
		/// 主帅是非错觉层812
		/// </summary>
		public const int STR_28002 = 28002;
		/// <summary>
		/// 主帅是非错觉层813
		/// </summary>
		public const int STR_28003 = 28003;
		/// <summary>
		/// 主帅是非错觉层814
		/// </summary>
		public const int STR_28004 = 28004;
		/// <summary>
		/// 主帅是非错觉层815
		/// </summary>
		public const int STR_28005 = 28005;
		/// <summary>
		/// 主帅是非错觉层816
		/// </summary>
		public const int STR_28006 = 28006;
		/// <summary>
		/// 主帅是非错觉层711
		/// </summary>
		public const int STR_28007 = 28007;
		/// <summary>
		/// silentinmap33
		/// </summary>
		public const int STR_29000 = 29000;
		/// <summary>
		/// silentinmap37
		/// </summary>
		public const int STR_29001 = 29001;
		/// <summary>
		/// 生命沉睡蓝牌
		/// </summary>
		public const int STR_30000 = 30000;
		/// <summary>
		/// 生命沉睡黄牌
		/// </summary>
		public const int STR_30001 = 30001;
		/// <summary>
		/// 生命沉睡绿牌
		/// </summary>
		public const int STR_30002 = 30002;
		/// <summary>
		/// 生命沉睡红牌
		/// </summary>
		public const int STR_30003 = 30003;
		/// <summary>
		/// 永远沉睡蓝牌
		/// </summary>
		public const int STR_30004 = 30004;
		/// <summary>
		/// 永远沉睡黄牌
		/// </summary>
		public const int STR_30005 = 30005;
		/// <summary>
		/// 永远沉睡绿牌
		/// </summary>
		public const int STR_30006 = 30006;
		/// <summary>
		/// 永远沉睡红牌
		/// </summary>
		public const int STR_30007 = 30007;
		/// <summary>
		/// 死亡沉睡蓝牌
		/// </summary>
		public const int STR_30008 = 30008;
		/// <summary>
		/// 死亡沉睡黄牌
		/// </summary>
		public const int STR_30009 = 30009;
		/// <summary>
		/// 死亡沉睡绿牌
		/// </summary>
		public const int STR_30010 = 30010;
		/// <summary>
		/// 死亡沉睡红牌
		/// </summary>
		public const int STR_30011 = 30011;
		/// <summary>
		/// 生命沉睡2红牌
		/// </summary>
		public const int STR_30012 = 30012;
		/// <summary>
		/// 生命沉睡2黄牌
		/// </summary>
		public const int STR_30501 = 30501;
		/// <summary>
		/// 给装备奇迹
		/// </summary>
		public const int STR_31000 = 31000;
		/// <summary>
		/// 弥漫
		/// </summary>
		public const int STR_31001 = 31001;
		/// <summary>
		/// 卡牌立绘
		/// </summary>
		public const int STR_31002 = 31002;
		/// <summary>
		/// 对方可出气功
		/// </summary>
		public const int STR_31003 = 31003;
		/// <summary>
		/// 指破万法
		/// </summary>
		public const int STR_31004 = 31004;
		/// <summary>
		/// 第一次慧伤
		/// </summary>
		public const int STR_31005 = 31005;
		/// <summary>
		/// silentinmap神气31006
		/// </summary>
		public const int STR_31006 = 31006;
		/// <summary>
		/// 给门派法宝
		/// </summary>
		public const int STR_31007 = 31007;
		/// <summary>
		/// 给心法
		/// </summary>
		public const int STR_31008 = 31008;
		/// <summary>
		/// 满足开始
		/// </summary>
		public const int STR_31009 = 31009;
		/// <summary>
		/// 满足后果
		/// </summary>
		public const int STR_31010 = 31010;
		/// <summary>
		/// 满足流失
		/// </summary>
		public const int STR_31011 = 31011;
	}
}
