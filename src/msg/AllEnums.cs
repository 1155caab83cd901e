/*
 * Declares the integer codes used by the msg protobuf messages for mail kinds, scene and stage
 * kinds, module ids, currencies, player properties, quality, quests, ranks, servers, shops,
 * weapons and world objects. Each enum carries a protobuf-net ProtoContract attribute, and each
 * member carries a ProtoEnum attribute. That attribute's Value repeats the C# constant and its
 * Name repeats the identifier, so the number encoded is exactly the member's integer. Nothing here
 * holds state or runs logic. The types only fix names and numbers that every encoder and decoder
 * of these messages must agree on. Changing an existing Value changes how data that is already
 * encoded decodes, while adding a member under an unused number leaves older data decoding as
 * before.
 */
namespace msg {
	/// <summary>
	/// 邮件类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EMail")]
	public enum EMail
	{

		/// <summary>
		/// The values skip 5, 8 and 9, so those integers have no named member. A cast from one of
		/// them still yields an EMail, but Enum.IsDefined rejects it. There is no zero member, so
		/// an EMail left at its C# default holds 0, which matches none of the names below.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MailMaintainNotice", Value=1)]
		MailMaintainNotice = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFriendVit", Value=2)]
		MailFriendVit = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MailCompeteRankAward", Value=3)]
		MailCompeteRankAward = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MailCompeteDailyAward", Value=4)]
		MailCompeteDailyAward = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"MailWorldBossRankAward", Value=6)]
		MailWorldBossRankAward = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"MailWorldBossKillAward", Value=7)]
		MailWorldBossKillAward = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"MailMonthCard", Value=10)]
		MailMonthCard = 10
	}
	
	/// <summary>
	/// 邮件sn
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EMailSn")]
	public enum EMailSn
	{
		
		/// <summary>
		/// MailSnUnknown takes 0, so an EMailSn left at its C# default reads as this entry rather
		/// than as an unnamed number. The codes run without gaps from 0 to 5.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MailSnUnknown", Value=0)]
		MailSnUnknown = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"MailSnBagFull", Value=1)]
		MailSnBagFull = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MailSnLotteryWeekendRank", Value=2)]
		MailSnLotteryWeekendRank = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MailSnLotteryWeekendBox", Value=3)]
		MailSnLotteryWeekendBox = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MailSnChallengeRepBox", Value=4)]
		MailSnChallengeRepBox = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"MailSnChallengeRepRank", Value=5)]
		MailSnChallengeRepRank = 5
	}
	
	/// <summary>
	/// 场景类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EMap")]
	public enum EMap
	{
		
		/// <summary>
		/// MapCamp shares 1 with StageCamp. MapRandomRep and MapChallengeRep share 11 and 12 with
		/// the same-named entries of ERep and EStage, so an integer cast between these enums maps
		/// those entries onto each other. MapPublic, MapInstance and MapBattlefield have no EStage
		/// entry at the same number. There is no zero member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MapCamp", Value=1)]
		MapCamp = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MapPublic", Value=2)]
		MapPublic = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MapInstance", Value=10)]
		MapInstance = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"MapRandomRep", Value=11)]
		MapRandomRep = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"MapChallengeRep", Value=12)]
		MapChallengeRep = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"MapBattlefield", Value=99)]
		MapBattlefield = 99
	}
	
	/// <summary>
	/// The Stand and Ready entries share 1 and 2 with ETeamStatus. Code 3 means Leave here but
	/// Fighting in ETeamStatus, so an integer cast between the two enums keeps the name only for
	/// the first two codes. No member is 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EMemberStatus")]
	public enum EMemberStatus
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"EMemberStatus_Stand", Value=1)]
		EMemberStatus_Stand = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"EMemberStatus_Ready", Value=2)]
		EMemberStatus_Ready = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"EMemberStatus_Leave", Value=3)]
		EMemberStatus_Leave = 3
	}

	/// <summary>
	/// 功能模块关联的id
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EMod")]
	public enum EMod
	{
		
		/// <summary>
		/// The codes run without gaps from 1 to 23, so a new entry needs 24 or above to keep every
		/// code distinct. The last three entries use a K prefix, and their ProtoEnum names repeat
		/// those identifiers, so the prefix is also the schema name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ModEquip", Value=1)]
		ModEquip = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ModWeapon", Value=2)]
		ModWeapon = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ModRandRep", Value=3)]
		ModRandRep = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ModHorse", Value=4)]
		ModHorse = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ModCloak", Value=5)]
		ModCloak = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"ModWeaponStar", Value=6)]
		ModWeaponStar = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"ModWeaponSagecraft", Value=7)]
		ModWeaponSagecraft = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"ModHorseAdv", Value=8)]
		ModHorseAdv = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ModHorseIntensify", Value=9)]
		ModHorseIntensify = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"ModLotteryDaily", Value=10)]
		ModLotteryDaily = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"ModLotteryWeekend", Value=11)]
		ModLotteryWeekend = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"ModHumanProp", Value=12)]
		ModHumanProp = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"ModHumanDeploy", Value=13)]
		ModHumanDeploy = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"ModAssistDeploy", Value=14)]
		ModAssistDeploy = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"ModChallengeRep", Value=15)]
		ModChallengeRep = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"ModCloakSkillDeploy", Value=16)]
		ModCloakSkillDeploy = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"ModEquipStrengthen", Value=17)]
		ModEquipStrengthen = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"ModEquipChangeProb", Value=18)]
		ModEquipChangeProb = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"ModRank", Value=19)]
		ModRank = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"ModEquipShop", Value=20)]
		ModEquipShop = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"KTeam", Value=21)]
		KTeam = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"KMedal", Value=22)]
		KMedal = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"KSingleBarrier", Value=23)]
		KSingleBarrier = 23
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"EModUnlock")]
	public enum EModUnlock
	{
		
		/// <summary>
		/// ModUnlockeNone holds 0, so an EModUnlock left at its C# default reads as this entry. The
		/// identifier and its ProtoEnum Name are identical strings. Renaming one without the other
		/// would make the C# name and the schema name differ.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ModUnlockeNone", Value=0)]
		ModUnlockeNone = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ModUnlockHumanLevel", Value=1)]
		ModUnlockHumanLevel = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ModUnlockMailineQuest", Value=2)]
		ModUnlockMailineQuest = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ModUnlockTier", Value=3)]
		ModUnlockTier = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ModUnlockHorse", Value=4)]
		ModUnlockHorse = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ModUnlockCloak", Value=5)]
		ModUnlockCloak = 5
	}
	/// <summary>
	/// 货币类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EMoney")]
	public enum EMoney
	{
		
		/// <summary>
		/// MinMoney and MaxMoney are members in their own right, at 0 and 100. The named currency
		/// codes sit between them at 1 through 21, and 22 to 99 have no name. A currency that is
		/// stored as 0 decodes to MinMoney.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MinMoney", Value=0)]
		MinMoney = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Coin", Value=1)]
		Coin = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Gold", Value=2)]
		Gold = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Act", Value=3)]
		Act = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Exp", Value=4)]
		Exp = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"Money5", Value=5)]
		Money5 = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"Money6", Value=6)]
		Money6 = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"Money7", Value=7)]
		Money7 = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"Money8", Value=8)]
		Money8 = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"Money9", Value=9)]
		Money9 = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"Money10", Value=10)]
		Money10 = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"Money11", Value=11)]
		Money11 = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"Money12", Value=12)]
		Money12 = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"Money13", Value=13)]
		Money13 = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"Money14", Value=14)]
		Money14 = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"Money15", Value=15)]
		Money15 = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"Money16", Value=16)]
		Money16 = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"Money17", Value=17)]
		Money17 = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"Money18", Value=18)]
		Money18 = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"Money19", Value=19)]
		Money19 = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"Money20", Value=20)]
		Money20 = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"Money21", Value=21)]
		Money21 = 21,
		/// <summary>
		/// 100 is far above the last currency code at 21. An integer such as 50 lies between
		/// MinMoney and MaxMoney yet is not a named member, so a range test against the two ends
		/// alone would accept it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MaxMoney", Value=100)]
		MaxMoney = 100
	}

	/// <summary>
	/// 操作类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EOption")]
	public enum EOption
	{
		
		/// <summary>
		/// There are three codes, 1 to 3, and no zero member. An EOption left at its default holds
		/// 0, which is none of Add, Del or Mod.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Add", Value=1)]
		Add = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Del", Value=2)]
		Del = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Mod", Value=3)]
		Mod = 3
	}

	/// <summary>
	/// 玩家数据上限
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EPlayer")]
	public enum EPlayer
	{
		
		/// <summary>
		/// Common takes 0, so an EPlayer left at its C# default reads as Common. MonthCard and
		/// SuperCard follow at 1 and 2.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Common", Value=0)]
		Common = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"MonthCard", Value=1)]
		MonthCard = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SuperCard", Value=2)]
		SuperCard = 2
	}

	[global::ProtoBuf.ProtoContract(Name=@"EProp")]
	public enum EProp
	{
		
		/// <summary>
		/// The codes run without gaps from 1 to 12, and there is no zero member. A field that never
		/// received a value holds 0, a number outside the named properties.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"HpMax", Value=1)]
		HpMax = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Energy", Value=2)]
		Energy = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Anger", Value=3)]
		Anger = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Atk", Value=4)]
		Atk = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"Def", Value=5)]
		Def = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"Hit", Value=6)]
		Hit = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"Dodge", Value=7)]
		Dodge = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"Crit", Value=8)]
		Crit = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"AntiCrit", Value=9)]
		AntiCrit = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"AtkSpeed", Value=10)]
		AtkSpeed = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"MoveSpeed", Value=11)]
		MoveSpeed = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"WeaponSkillSpeed", Value=12)]
		WeaponSkillSpeed = 12
	}

	/// <summary>
	/// 玩家属性变化原因
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EPropChange")]
	public enum EPropChange
	{
		
		/// <summary>
		/// The codes fall into groups: 1 to 4, then 41 and 42, then 81 and 82, with nothing named
		/// between the groups. PropChangeNone at 0 is the C# default.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeNone", Value=0)]
		PropChangeNone = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeLogin", Value=1)]
		PropChangeLogin = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeLv", Value=2)]
		PropChangeLv = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeLineUp", Value=3)]
		PropChangeLineUp = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeRecruit", Value=4)]
		PropChangeRecruit = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeGods", Value=41)]
		PropChangeGods = 41,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeTitle", Value=42)]
		PropChangeTitle = 42,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeSkillLv", Value=81)]
		PropChangeSkillLv = 81,
		[global::ProtoBuf.ProtoEnum(Name=@"PropChangeSkillTrain", Value=82)]
		PropChangeSkillTrain = 82
	}

	/// <summary>
	/// 品质
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EQuality")]
	public enum EQuality
	{
		
		/// <summary>
		/// The qualities are numbered 0 to 7 in the order listed, so comparing two EQuality values
		/// compares their integers and follows this list. For example, QualityBlue (3) is less than
		/// QualityPurple (4). QualityNull at 0 is the default.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"QualityNull", Value=0)]
		QualityNull = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"QualityWhite", Value=1)]
		QualityWhite = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"QualityGreen", Value=2)]
		QualityGreen = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"QualityBlue", Value=3)]
		QualityBlue = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"QualityPurple", Value=4)]
		QualityPurple = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"QualityYellow", Value=5)]
		QualityYellow = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"QualityOrange", Value=6)]
		QualityOrange = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"QualityRed", Value=7)]
		QualityRed = 7
	}

	/// <summary>
	/// 任务组类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EQuest")]
	public enum EQuest
	{
		
		/// <summary>
		/// QuestOrdinary holds 0 and is the C# default. QuestMailine and QuestBranch have the same
		/// numbers, 1 and 2, as RepQuestMailine and RepQuestBranch in ERep.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"QuestOrdinary", Value=0)]
		QuestOrdinary = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"QuestMailine", Value=1)]
		QuestMailine = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"QuestBranch", Value=2)]
		QuestBranch = 2
	}
	
	/// <summary>
	/// 任务完成状态
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EQuestStatus")]
	public enum EQuestStatus
	{
		
		/// <summary>
		/// The codes run from 0 to 4 in list order. Doing sits at 0 as the C# default, so a status
		/// that was never set reads as Doing.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Doing", Value=0)]
		Doing = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Completed", Value=1)]
		Completed = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Rewarded", Value=2)]
		Rewarded = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Discontented", Value=3)]
		Discontented = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"TheEnd", Value=4)]
		TheEnd = 4
	}
	
	/// <summary>
	/// 榜
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERank")]
	public enum ERank
	{
		
		/// <summary>
		/// There are four codes, 1 to 4, with no gaps and no zero member. A rank field that is
		/// never set holds 0, which none of these entries covers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RankCombat", Value=1)]
		RankCombat = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"RankLotteryWeekend", Value=2)]
		RankLotteryWeekend = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"RankChallengeRep", Value=3)]
		RankChallengeRep = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"RankChallengeRepStar", Value=4)]
		RankChallengeRepStar = 4
	}
	
	/// <summary>
	/// 招募
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERecruit")]
	public enum ERecruit
	{
		
		/// <summary>
		/// This is the only member, so any other integer cast to ERecruit, 0 included, has no name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RecruitTeam", Value=1)]
		RecruitTeam = 1
	}

	/// <summary>
	/// 副本类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERep")]
	public enum ERep
	{
		
		/// <summary>
		/// The quest entries use 1 and 2. The rep entries jump to 11 and 12, matching MapRandomRep
		/// and MapChallengeRep in EMap and StageRandomRep and StageChallengeRep in EStage. The
		/// numbers 3 to 10 are unnamed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RepQuestMailine", Value=1)]
		RepQuestMailine = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"RepQuestBranch", Value=2)]
		RepQuestBranch = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"RepRandomRep", Value=11)]
		RepRandomRep = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"RepChallengeRep", Value=12)]
		RepChallengeRep = 12
	}

	/// <summary>
	/// 奖励处罚
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERewardPunish")]
	public enum ERewardPunish
	{
		
		/// <summary>
		/// There are two codes, 1 and 2. The C# default of 0 is unnamed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Reward", Value=1)]
		Reward = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Punish", Value=2)]
		Punish = 2
	}
	
	/// <summary>
	/// 服务器类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EServer")]
	public enum EServer
	{
		
		/// <summary>
		/// The codes run from 1 to 5 with no gaps and no zero member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"SrvBase", Value=1)]
		SrvBase = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SrvTier", Value=2)]
		SrvTier = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"SrvPublic", Value=3)]
		SrvPublic = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"SrvTeam", Value=4)]
		SrvTeam = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"SrvFight", Value=5)]
		SrvFight = 5
	}

	/// <summary>
	/// 性别
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ESex")]
	public enum ESex
	{
		
		/// <summary>
		/// Only 1 and 2 are named. A field at its C# default holds 0, which neither name covers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Male", Value=1)]
		Male = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Female", Value=2)]
		Female = 2
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"EShop")]
	public enum EShop
	{
		
		/// <summary>
		/// ShopNone holds 0. The other codes are 1, 2, 3 and 5, so 4 has no name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ShopNone", Value=0)]
		ShopNone = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ShopGold", Value=1)]
		ShopGold = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ShopGeneral", Value=2)]
		ShopGeneral = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ShopArena", Value=3)]
		ShopArena = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ShopSeven", Value=5)]
		ShopSeven = 5
	}
	
	/// <summary>
	/// 场景
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EStage")]
	public enum EStage
	{
		
		/// <summary>
		/// Only three stages are named, at 1, 11 and 12. These are the same numbers as MapCamp,
		/// MapRandomRep and MapChallengeRep in EMap.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"StageCamp", Value=1)]
		StageCamp = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"StageRandomRep", Value=11)]
		StageRandomRep = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"StageChallengeRep", Value=12)]
		StageChallengeRep = 12
	}

	[global::ProtoBuf.ProtoContract(Name=@"ETeamStatus")]
	public enum ETeamStatus
	{
		
		/// <summary>
		/// Stand, Ready and Fighting take the codes 1 to 3 in list order. There is no zero member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ETeamStatus_Stand", Value=1)]
		ETeamStatus_Stand = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ETeamStatus_Ready", Value=2)]
		ETeamStatus_Ready = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ETeamStatus_Fighting", Value=3)]
		ETeamStatus_Fighting = 3
	}

	/// <summary>
	/// 武器属性
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EWeapon")]
	public enum EWeapon
	{
		
		/// <summary>
		/// The four PVE entries take 1 to 4 and the two PVP entries take 5 and 6, so the prefixes
		/// split the range after 4. EWeaponBelong names the two groups as PVEType at 1 and PVPType
		/// at 2.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PVESoil", Value=1)]
		PVESoil = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PVEWater", Value=2)]
		PVEWater = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"PVEFire", Value=3)]
		PVEFire = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"PVEWind", Value=4)]
		PVEWind = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"PVPLight", Value=5)]
		PVPLight = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"PVPDark", Value=6)]
		PVPDark = 6
	}
	
	[global::ProtoBuf.ProtoContract(Name=@"EWeaponBelong")]
	public enum EWeaponBelong
	{
		
		/// <summary>
		/// The numbers 1 and 2 follow the PVE-then-PVP order of the entries in EWeapon. There is no
		/// zero member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PVEType", Value=1)]
		PVEType = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PVPType", Value=2)]
		PVPType = 2
	}
	
	/// <summary>
	/// 武器筹孔顺序
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EWeaponHole")]
	public enum EWeaponHole
	{
		
		/// <summary>
		/// Each hole's code equals the number in its name, 1 to 4. Sorting by the integer value
		/// therefore gives the listed order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Hole1", Value=1)]
		Hole1 = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Hole2", Value=2)]
		Hole2 = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Hole3", Value=3)]
		Hole3 = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Hole4", Value=4)]
		Hole4 = 4
	}

	/// <summary>
	/// 世界对象
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EWorldObject")]
	public enum EWorldObject
	{
		
		/// <summary>
		/// Human takes 0 and is the C# default. The number 1 is unnamed, and the rest run from Pet
		/// at 2 to BULLET at 8 with no further gaps.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Human", Value=0)]
		Human = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Pet", Value=2)]
		Pet = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"NPC", Value=3)]
		NPC = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Monster", Value=4)]
		Monster = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"MonsterElite", Value=5)]
		MonsterElite = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"MonsterBoss", Value=6)]
		MonsterBoss = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"DOT", Value=7)]
		DOT = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"BULLET", Value=8)]
		BULLET = 8
	}
	
}
