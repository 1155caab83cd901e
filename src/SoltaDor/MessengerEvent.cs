namespace SoltaDor
{
    /// <summary>
    /// Event ids for battle, team, story and widget messages sent through Messenger. Values start at 50000,
    /// clear of the raw ids and the event enums in EnumV2 (below 13000) and of MsgHandler's
    /// 100000 and up.
    /// </summary>
    public static class MessengerEvent
    {
        public const int BLOOD_BALL_NUM_CHANGE = 50001;
        public const int BULLET_BOMB = 50002;
        public const int CLOSE_MAINTASK = 50003;
        public const int CREATE_BLOODBALL = 50004;
        public const int CREATE_OBJECT = 50005;
        public const int DELETE_BLOODBALL = 50006;
        public const int DELETE_OBJECT = 50007;
        public const int DROP_ITEMS = 50008;
        public const int ENTER_SPASTICITY = 50009;
        public const int ENTER_SUBMERGE_STATUS = 50010;
        public const int EVT_STAGE_STAR_CHANGE = 50011;
        public const int EVT_UNIT_DIE = 50012;
        public const int EVT_UNIT_HIT = 50013;
        public const int EVT_UNIT_HP_CHANGE = 50014;
        public const int EVT_UNIT_REVIVE = 50015;
        public const int EXECUTE_ADD_BUFF = 50016;
        public const int EXECUTE_REMOVE_BUFF = 50017;
        public const int EXECUTE_REMOVE_BUFFS = 50018;
        public const int GO_BACK_MAINTOWN = 50019;
        public const int INTERGRATE_GUIDE_RED = 50020;
        public const int JOINED_TEAM = 50021;
        public const int LEAVLE_SUBMERGE_STATUS = 50022;
        public const int MATCHCREATE = 50023;
        public const int OBJ_FORWARD_CHANGE = 50024;
        public const int PLAYER_CHANGE_WEAPON = 50025;
        public const int PLAYER_ENTER_REP_ANIM_END = 50026;
        public const int PLAYER_ENTER_REP_ANIM_START = 50027;
        public const int PLAY_ENTER_REP_ANIM = 50028;
        public const int PLAY_WIDGET_INTERACTION_ACT = 50029;
        public const int PlayerCurHorseNormalSkillChanged = 50030;
        public const int PlayerCurHorseSpecialSkillChanged = 50031;
        public const int PlayerCurWeaponSkillChanged = 50032;
        public const int PlayerEnterGodhood = 50033;
        public const int PlayerHealthBottleCountUpdated = 50034;
        public const int PlayerLeaveGodhood = 50035;
        public const int PlayerMountStateChanged = 50036;
        public const int PlayerShapeshiftStateChanged = 50037;
        public const int PlayerWeaponChanged = 50038;
        public const int REFRESH_TEAMLIST = 50039;
        public const int REMOVE_SPASTICITY = 50040;
        public const int REP_WAVE_CHANGED = 50041;
        public const int REP_ZONE_CLEARED = 50042;
        public const int REP_ZONE_TRIGGER = 50043;
        public const int REP_ZONE_TRIGGERED = 50044;
        public const int RIDE_STATE_CHANGE = 50045;
        public const int SHAPE_SHIT_STATE_CHANGE = 50046;
        public const int STAGE_STATUS_CHANGE = 50047;
        public const int START_PLAY_REP_STORY_IF_HAVE = 50048;
        public const int STOP_ENTER_REP_ANIM = 50049;
        public const int StoryBubbleShowOver = 50050;
        public const int StoryOption = 50051;
        public const int StoryStart = 50052;
        public const int StoryStop = 50053;
        public const int TimeDragonOnSwipe = 50054;
        public const int TriggerBeforeEnterRep = 50055;
        public const int TriggerEndChapter = 50056;
        public const int TriggerEndQuest = 50057;
        public const int TriggerEndRep = 50058;
        public const int TriggerEnterRep = 50059;
        public const int TriggerFinish = 50060;
        public const int TriggerStartChapter = 50061;
        public const int TriggerStartQuest = 50062;
        public const int TriggerStartZone = 50063;
        public const int TriggerStopZone = 50064;
        public const int UNIT_AMOUNT_INFO = 50065;
        public const int UNIT_CREATE_SKILLHIT = 50066;
        public const int UNIT_DIE = 50067;
        public const int UNIT_HIT = 50068;
        public const int UNIT_INTERRUPT_AKILL = 50069;
        public const int UNIT_MOVE = 50070;
        public const int UNIT_MOVEDIR_CHANGE = 50071;
        public const int UNIT_MOVE_START = 50072;
        public const int UNIT_MOVE_STOP = 50073;
        public const int UNIT_REVIVE = 50074;
        public const int UNIT_SKILL_END = 50075;
        public const int UNIT_TRANSFER = 50076;
        public const int UNIT_TRIGGER_PASSIVE_SKILL = 50077;
        public const int UNIT_TRIGGER_SKILLHIT = 50078;
        public const int UNIT_USE_SKILL = 50079;
        public const int UPDATE_BLOODBALL = 50080;
        public const int UPDATE_UPDATE_BUFF = 50081;
        public const int UPDATE_UPDATE_BUFF_MULTI_NUM = 50082;
        public const int Unit_BuffMultiNumChange = 50083;
        public const int WEAPON_SAGECRAFT_HOLE = 50084;
        public const int WEAPON_SAGECRAFT_ITEM = 50085;
        public const int WIDGET_LOCK_STATUS_CHANGE = 50086;
        public const int WIDGET_OPEN_STATUS_CHAGNE = 50087;
    }
}
