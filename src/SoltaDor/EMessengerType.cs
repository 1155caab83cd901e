namespace SoltaDor
{
    /// <summary>
    /// Event ids for weapon, money, story and unit messages sent through Messenger. Values start at 51000,
    /// clear of the raw ids and the event enums in EnumV2 (below 13000) and of MsgHandler's
    /// 100000 and up.
    /// </summary>
    public static class EMessengerType
    {
        public const int AddDropItem = 51001;
        public const int CanShowWidgetInteract = 51002;
        public const int GetExp = 51003;
        public const int HealthEffect = 51004;
        public const int OnBuffCreate = 51005;
        public const int OnBuffMerge = 51006;
        public const int OnBuffRemove = 51007;
        public const int OnChangeHorseNormalSkill = 51008;
        public const int OnChangeHorseSpecialSkill = 51009;
        public const int OnChangeWeaponSkill = 51010;
        public const int OnClosePlotPanel = 51011;
        public const int OnCreateObject = 51012;
        public const int OnDiamondChanged = 51013;
        public const int OnEnterGodhood = 51014;
        public const int OnGoldChanged = 51015;
        public const int OnLeaveGodhood = 51016;
        public const int OnLeaveScene = 51017;
        public const int OnPlayStoryOption = 51018;
        public const int OnPlayStoryOver = 51019;
        public const int OnRemoveBuffs = 51020;
        public const int OnRepZoneTrigger = 51021;
        public const int OnRepZoneWaveTrigger = 51022;
        public const int OnRideHpChange = 51023;
        public const int OnRideStateChange = 51024;
        public const int OnShapeshift = 51025;
        public const int OnStartProcessVictory = 51026;
        public const int OnStopProcessVictory = 51027;
        public const int OnStoryPlayOver = 51028;
        public const int OnWeaponUseNumChange = 51029;
        public const int OnWeaponsUpdate = 51030;
        public const int OpenChatPanel = 51031;
        public const int PlayerChangeWeapon = 51032;
        public const int ShowWidgetInteract = 51033;
        public const int UnitAncientEnergyChange = 51034;
        public const int UnitEnergyChange = 51035;
        public const int UnitGodEnergyChange = 51036;
        public const int UnitHealthRecover = 51037;
        public const int UnitHorseDuntEnergyChange = 51038;
        public const int UnitHpChange = 51039;
        public const int UnitShapeshiftEnergyChange = 51040;
        public const int UnitShiftEnergyChange = 51041;
        public const int UnitUseSkill = 51042;
    }
}
