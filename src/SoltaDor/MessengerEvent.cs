/*
 * Gives each event sent through Messenger an int id. Several names here resolve to the same id, so
 * a listener added under one name also hears sends made under its twin; re-pointing one member of
 * such a pair splits the event in two. The values are const, so code compiled against them carries
 * the number itself and must be rebuilt after a value changes.
 */
namespace SoltaDor
{
    /// <summary>
    /// Event ids for battle, team, story and widget messages sent through Messenger.
    /// A member that is the same event as a code of an EnumV2 event enum (raised or heard
    /// elsewhere by that code) takes that code; the others start at 50000,
    /// clear of those codes and of MsgHandler's 100000 and up.
    /// </summary>
    public static class MessengerEvent
    {
        /// <summary>
        /// Same id as UPDATE_BLOODBALL further down; both are BattleLogicEvent.UpdateBloodBall.
        /// </summary>
        public const int BLOOD_BALL_NUM_CHANGE = (int)BattleLogicEvent.UpdateBloodBall;
        public const int BULLET_BOMB = (int)BattleLogicEvent.BulletBomb;
        public const int CLOSE_MAINTASK = (int)TaskEvent.CloseMainTask;
        public const int CREATE_BLOODBALL = (int)BattleLogicEvent.CreateBloodBall;
        public const int CREATE_OBJECT = (int)BattleLogicEvent.CreateObject;
        public const int DELETE_BLOODBALL = (int)BattleLogicEvent.DeleteBloodBall;
        public const int DELETE_OBJECT = (int)BattleLogicEvent.DeleteObject;
        /// <summary>
        /// One of the ids not taken from an event enum; it is a fixed literal, so a new member of
        /// this kind needs a value from 50000 up that no other member here already uses.
        /// </summary>
        public const int DROP_ITEMS = 50008;
        public const int ENTER_SPASTICITY = (int)BattleLogicEvent.EnterSpasticity;
        public const int ENTER_SUBMERGE_STATUS = 50010;
        public const int EVT_STAGE_STAR_CHANGE = (int)BattleLogicEvent.RepStarChange;
        /// <summary>
        /// EVT_UNIT_DIE, EVT_UNIT_HIT and EVT_UNIT_REVIVE equal UNIT_DIE, UNIT_HIT and UNIT_REVIVE
        /// below, and EVT_UNIT_HP_CHANGE equals NotifyTypes.OnBattleHpChange, all through
        /// BattleLogicEvent.
        /// </summary>
        public const int EVT_UNIT_DIE = (int)BattleLogicEvent.UnitDie;
        public const int EVT_UNIT_HIT = (int)BattleLogicEvent.UnitHit;
        public const int EVT_UNIT_HP_CHANGE = (int)BattleLogicEvent.UnitHpChange;
        public const int EVT_UNIT_REVIVE = (int)BattleLogicEvent.UnitRevive;
        public const int EXECUTE_ADD_BUFF = (int)BattleLogicEvent.AddBuff;
        public const int EXECUTE_REMOVE_BUFF = (int)BattleLogicEvent.RemoveBuff;
        public const int EXECUTE_REMOVE_BUFFS = (int)BattleLogicEvent.RemoveBuffs;
        /// <summary>
        /// GO_BACK_MAINTOWN comes from MainTownEvent and REFRESH_TEAMLIST from MyTeam, so town and
        /// team ids share this one int space with the battle and story codes.
        /// </summary>
        public const int GO_BACK_MAINTOWN = (int)MainTownEvent.BackMainTownClick;
        public const int INTERGRATE_GUIDE_RED = 50020;
        public const int JOINED_TEAM = 50021;
        public const int LEAVLE_SUBMERGE_STATUS = 50022;
        public const int MATCHCREATE = 50023;
        public const int OBJ_FORWARD_CHANGE = (int)BattleLogicEvent.ObjectForwardChange;
        /// <summary>
        /// PLAYER_CHANGE_WEAPON and PlayerWeaponChanged both use BattleLogicEvent.ChangeWeapon and
        /// are one event.
        /// </summary>
        public const int PLAYER_CHANGE_WEAPON = (int)BattleLogicEvent.ChangeWeapon;
        public const int PLAYER_ENTER_REP_ANIM_END = (int)BattleLogicEvent.StopEnterRepAnim;
        /// <summary>
        /// PLAYER_ENTER_REP_ANIM_START and PLAY_ENTER_REP_ANIM share PlayEnterRepAnim;
        /// PLAYER_ENTER_REP_ANIM_END shares StopEnterRepAnim with STOP_ENTER_REP_ANIM.
        /// </summary>
        public const int PLAYER_ENTER_REP_ANIM_START = (int)BattleLogicEvent.PlayEnterRepAnim;
        public const int PLAY_ENTER_REP_ANIM = (int)BattleLogicEvent.PlayEnterRepAnim;
        public const int PLAY_WIDGET_INTERACTION_ACT = (int)BattleLogicEvent.PlayWidgetInteractionAct;
        public const int PlayerCurHorseNormalSkillChanged = (int)BattleLogicEvent.ChangeHorseNormalSkill;
        public const int PlayerCurHorseSpecialSkillChanged = (int)BattleLogicEvent.ChangeHorseSpecialSkill;
        public const int PlayerCurWeaponSkillChanged = (int)BattleLogicEvent.ChangeWeaponSkill;
        public const int PlayerEnterGodhood = (int)BattleLogicEvent.EnterGodhood;
        /// <summary>
        /// Has the id of BattleLogicEvent.UnitHealthRecover; there is no separate bottle-count
        /// code.
        /// </summary>
        public const int PlayerHealthBottleCountUpdated = (int)BattleLogicEvent.UnitHealthRecover;
        public const int PlayerLeaveGodhood = (int)BattleLogicEvent.LeaveGodhood;
        /// <summary>
        /// Same id as RIDE_STATE_CHANGE, and PlayerShapeshiftStateChanged below is the same as
        /// SHAPE_SHIT_STATE_CHANGE.
        /// </summary>
        public const int PlayerMountStateChanged = (int)BattleLogicEvent.RideStateChange;
        public const int PlayerShapeshiftStateChanged = (int)BattleLogicEvent.Shapeshift;
        public const int PlayerWeaponChanged = (int)BattleLogicEvent.ChangeWeapon;
        public const int REFRESH_TEAMLIST = (int)MyTeam.ReFreshTeamList;
        public const int REMOVE_SPASTICITY = (int)BattleLogicEvent.RemoveSpasticity;
        /// <summary>
        /// REP_ZONE_TRIGGER and REP_WAVE_CHANGED come from BattleLogicEvent, while
        /// REP_ZONE_TRIGGERED and REP_ZONE_CLEARED come from StoryEvent and equal TriggerStartZone
        /// and TriggerStopZone.
        /// </summary>
        public const int REP_WAVE_CHANGED = (int)BattleLogicEvent.RepZoneWaveTrigger;
        public const int REP_ZONE_CLEARED = (int)StoryEvent.StopZone;
        public const int REP_ZONE_TRIGGER = (int)BattleLogicEvent.RepZoneTrigger;
        public const int REP_ZONE_TRIGGERED = (int)StoryEvent.StartZone;
        public const int RIDE_STATE_CHANGE = (int)BattleLogicEvent.RideStateChange;
        public const int SHAPE_SHIT_STATE_CHANGE = (int)BattleLogicEvent.Shapeshift;
        public const int STAGE_STATUS_CHANGE = (int)BattleLogicEvent.StageStatusChange;
        /// <summary>
        /// Same id as TriggerEnterRep; both are StoryEvent.EnterRep.
        /// </summary>
        public const int START_PLAY_REP_STORY_IF_HAVE = (int)StoryEvent.EnterRep;
        public const int STOP_ENTER_REP_ANIM = (int)BattleLogicEvent.StopEnterRepAnim;
        public const int StoryBubbleShowOver = 50050;
        public const int StoryOption = (int)StoryEvent.StoryOption;
        public const int StoryStart = (int)StoryEvent.StartPlayStory;
        public const int StoryStop = (int)StoryEvent.PlayStoryOver;
        public const int TimeDragonOnSwipe = 50054;
        public const int TriggerBeforeEnterRep = (int)StoryEvent.BeforeEnterRep;
        public const int TriggerEndChapter = (int)StoryEvent.EndChapter;
        public const int TriggerEndQuest = (int)StoryEvent.EndQuest;
        public const int TriggerEndRep = (int)StoryEvent.EndRep;
        public const int TriggerEnterRep = (int)StoryEvent.EnterRep;
        /// <summary>
        /// TriggerFinish has the id of StoryEvent.NoStoryToPlay; there is no separate finish code.
        /// </summary>
        public const int TriggerFinish = (int)StoryEvent.NoStoryToPlay;
        public const int TriggerStartChapter = (int)StoryEvent.StartChapter;
        public const int TriggerStartQuest = (int)StoryEvent.StartQuest;
        public const int TriggerStartZone = (int)StoryEvent.StartZone;
        public const int TriggerStopZone = (int)StoryEvent.StopZone;
        /// <summary>
        /// Also the value NotifyTypes.OnBattleHpChangeInfo uses, so both names mark the same event.
        /// </summary>
        public const int UNIT_AMOUNT_INFO = (int)BattleLogicEvent.UnitAmountInfo;
        public const int UNIT_CREATE_SKILLHIT = (int)BattleLogicEvent.UnitCreateSkillHit;
        public const int UNIT_DIE = (int)BattleLogicEvent.UnitDie;
        public const int UNIT_HIT = (int)BattleLogicEvent.UnitHit;
        public const int UNIT_INTERRUPT_AKILL = (int)BattleLogicEvent.UnitInterruptSkill;
        public const int UNIT_MOVE = (int)BattleLogicEvent.UnitMove;
        public const int UNIT_MOVEDIR_CHANGE = (int)BattleLogicEvent.UnitMoveDirChange;
        public const int UNIT_MOVE_START = (int)BattleLogicEvent.UnitMoveStart;
        public const int UNIT_MOVE_STOP = (int)BattleLogicEvent.UnitMoveStop;
        public const int UNIT_REVIVE = (int)BattleLogicEvent.UnitRevive;
        public const int UNIT_SKILL_END = (int)BattleLogicEvent.UnitSkillEnd;
        public const int UNIT_TRANSFER = (int)BattleLogicEvent.Transfer;
        public const int UNIT_TRIGGER_PASSIVE_SKILL = (int)BattleLogicEvent.UnitTriggerPassiveSkill;
        public const int UNIT_TRIGGER_SKILLHIT = (int)BattleLogicEvent.UnitTriggerSkillHit;
        public const int UNIT_USE_SKILL = (int)BattleLogicEvent.UnitUseSkill;
        public const int UPDATE_BLOODBALL = (int)BattleLogicEvent.UpdateBloodBall;
        public const int UPDATE_UPDATE_BUFF = (int)BattleLogicEvent.UpdateBuff;
        /// <summary>
        /// UPDATE_UPDATE_BUFF_MULTI_NUM and Unit_BuffMultiNumChange are one id,
        /// BattleLogicEvent.UpdateBuffMultiNum.
        /// </summary>
        public const int UPDATE_UPDATE_BUFF_MULTI_NUM = (int)BattleLogicEvent.UpdateBuffMultiNum;
        public const int Unit_BuffMultiNumChange = (int)BattleLogicEvent.UpdateBuffMultiNum;
        public const int WEAPON_SAGECRAFT_HOLE = (int)WeaponsEvent.OnSagecraftHoleSelected;
        public const int WEAPON_SAGECRAFT_ITEM = (int)WeaponsEvent.OnWeaponsSagecraftItemSelected;
        public const int WIDGET_LOCK_STATUS_CHANGE = (int)BattleLogicEvent.ChangeWidgetLockStatus;
        public const int WIDGET_OPEN_STATUS_CHAGNE = (int)BattleLogicEvent.ChangeWidgetOpenStatus;
    }
}
