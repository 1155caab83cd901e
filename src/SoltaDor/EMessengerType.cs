/*
 * Maps the names used with Messenger onto integer event ids, mostly by casting members of the
 * event enums so sender and listener meet on the same number. Because these are compile-time
 * constants, two names that cast the same enum member are one event: a listener added under one
 * name hears broadcasts made under the other.
 */
namespace SoltaDor
{
    /// <summary>
    /// Event ids for weapon, money, story and unit messages sent through Messenger.
    /// A member that is the same event as a code of an EnumV2 event enum (raised or heard
    /// elsewhere by that code) takes that code; the others start at 51000,
    /// clear of those codes and of MsgHandler's 100000 and up.
    /// </summary>
    public static class EMessengerType
    {
        /// <summary>
        /// Same id that DropEntity broadcasts on pickup, so listeners here receive the item sn and
        /// count.
        /// </summary>
        public const int AddDropItem = (int)BattleLogicEvent.AddDropItem;
        public const int CanShowWidgetInteract = (int)BattleLogicEvent.CanShowWidgetInteraction;
        public const int GetExp = (int)BattleLogicEvent.DropExp;
        public const int HealthEffect = (int)BattleLogicEvent.UnitHealthLowEff;
        public const int OnBuffCreate = (int)BattleLogicEvent.AddBuff;
        public const int OnBuffMerge = (int)BattleLogicEvent.UpdateBuff;
        public const int OnBuffRemove = (int)BattleLogicEvent.RemoveBuff;
        public const int OnChangeHorseNormalSkill = (int)BattleLogicEvent.ChangeHorseNormalSkill;
        public const int OnChangeHorseSpecialSkill = (int)BattleLogicEvent.ChangeHorseSpecialSkill;
        public const int OnChangeWeaponSkill = (int)BattleLogicEvent.ChangeWeaponSkill;
        /// <summary>
        /// A standalone id; any new one must differ from every enum code used here, or two
        /// unrelated events would reach each other's listeners.
        /// </summary>
        public const int OnClosePlotPanel = 51011;
        public const int OnCreateObject = (int)BattleLogicEvent.CreateObject;
        /// <summary>
        /// Diamond and gold changes share MoneyChange with OnGoldChanged, so a listener on either
        /// name is called for both currencies.
        /// </summary>
        public const int OnDiamondChanged = (int)MainTownEvent.MoneyChange;
        public const int OnEnterGodhood = (int)BattleLogicEvent.EnterGodhood;
        public const int OnGoldChanged = (int)MainTownEvent.MoneyChange;
        public const int OnLeaveGodhood = (int)BattleLogicEvent.LeaveGodhood;
        public const int OnLeaveScene = (int)GameFlowEvent.LeaveScene;
        public const int OnPlayStoryOption = (int)StoryEvent.StoryOption;
        /// <summary>
        /// OnPlayStoryOver and OnStoryPlayOver are the same id and reach the same listeners.
        /// </summary>
        public const int OnPlayStoryOver = (int)StoryEvent.PlayStoryOver;
        /// <summary>
        /// A separate code from OnBuffRemove.
        /// </summary>
        public const int OnRemoveBuffs = (int)BattleLogicEvent.RemoveBuffs;
        public const int OnRepZoneTrigger = (int)BattleLogicEvent.RepZoneTrigger;
        public const int OnRepZoneWaveTrigger = (int)BattleLogicEvent.RepZoneWaveTrigger;
        public const int OnRideHpChange = (int)BattleLogicEvent.RideHpChange;
        public const int OnRideStateChange = (int)BattleLogicEvent.RideStateChange;
        public const int OnShapeshift = (int)BattleLogicEvent.Shapeshift;
        public const int OnStartProcessVictory = (int)BattleLogicEvent.StartProcessVictory;
        public const int OnStopProcessVictory = (int)BattleLogicEvent.StopProcessVictory;
        public const int OnStoryPlayOver = (int)StoryEvent.PlayStoryOver;
        public const int OnWeaponUseNumChange = (int)BattleLogicEvent.WeaponUseNumChange;
        public const int OnWeaponsUpdate = (int)WeaponsEvent.OnWeaponsUpdate;
        /// <summary>
        /// Another standalone id, distinct from 51011.
        /// </summary>
        public const int OpenChatPanel = 51031;
        public const int PlayerChangeWeapon = (int)BattleLogicEvent.ChangeWeapon;
        public const int ShowWidgetInteract = (int)BattleLogicEvent.ShowWidgetInteraction;
        public const int UnitAncientEnergyChange = (int)BattleLogicEvent.UnitAncientEnergyChange;
        public const int UnitEnergyChange = (int)BattleLogicEvent.UnitEnergyChange;
        public const int UnitGodEnergyChange = (int)BattleLogicEvent.UnitGodEnergyChange;
        public const int UnitHealthRecover = (int)BattleLogicEvent.UnitHealthRecover;
        public const int UnitHorseDuntEnergyChange = (int)BattleLogicEvent.UnitHorseDuntEnergyChange;
        public const int UnitHpChange = (int)BattleLogicEvent.UnitHpChange;
        public const int UnitShapeshiftEnergyChange = (int)BattleLogicEvent.UnitShapeshiftEnergyChange;
        public const int UnitShiftEnergyChange = (int)BattleLogicEvent.UnitShiftEnergyChange;
        public const int UnitUseSkill = (int)BattleLogicEvent.UnitUseSkill;
    }
}
