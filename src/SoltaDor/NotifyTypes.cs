namespace SoltaDor
{
    /// <summary>
    /// Unit property changes that UnitPropertyProxy broadcasts (BattleLogicEvent codes).
    /// </summary>
    public enum NotifyTypes
    {
        OnBattleHpChange = (int)BattleLogicEvent.UnitHpChange,
        OnBattleEnergyChange = (int)BattleLogicEvent.UnitEnergyChange,
        OnBattleAncientEnergyChange = (int)BattleLogicEvent.UnitAncientEnergyChange,
        OnBattleShiftEnergyChange = (int)BattleLogicEvent.UnitShiftEnergyChange,
        OnBattleGodEnergyChange = (int)BattleLogicEvent.UnitGodEnergyChange,
        OnBattleShapeshiftEnergyChange = (int)BattleLogicEvent.UnitShapeshiftEnergyChange,
        OnBattleHorseDuntEnergyChange = (int)BattleLogicEvent.UnitHorseDuntEnergyChange,
        OnBattleShieldChange = (int)BattleLogicEvent.UnitShieldChange,
        OnBattleHpChangeInfo = (int)BattleLogicEvent.UnitAmountInfo,
    }
}
