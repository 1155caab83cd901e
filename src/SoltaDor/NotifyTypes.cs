/*
 * Names unit property changes by BattleLogicEvent codes, so each value is that event's id;
 * OnBattleHpChange equals MessengerEvent.EVT_UNIT_HP_CHANGE and OnBattleHpChangeInfo equals
 * MessengerEvent.UNIT_AMOUNT_INFO.
 */
namespace SoltaDor
{
    /// <summary>
    /// Unit property changes that UnitPropertyProxy broadcasts (BattleLogicEvent codes).
    /// </summary>
    public enum NotifyTypes
    {
        OnBattleHpChange = BattleLogicEvent.UnitHpChange,
        OnBattleEnergyChange = BattleLogicEvent.UnitEnergyChange,
        OnBattleAncientEnergyChange = BattleLogicEvent.UnitAncientEnergyChange,
        OnBattleShiftEnergyChange = BattleLogicEvent.UnitShiftEnergyChange,
        OnBattleGodEnergyChange = BattleLogicEvent.UnitGodEnergyChange,
        OnBattleShapeshiftEnergyChange = BattleLogicEvent.UnitShapeshiftEnergyChange,
        OnBattleHorseDuntEnergyChange = BattleLogicEvent.UnitHorseDuntEnergyChange,
        OnBattleShieldChange = BattleLogicEvent.UnitShieldChange,
        OnBattleHpChangeInfo = BattleLogicEvent.UnitAmountInfo,
    }
}
