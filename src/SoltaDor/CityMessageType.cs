namespace SoltaDor
{
    /// <summary>
    /// Player state events that PlayerModel broadcasts; they are the PlayerEvent and MainTownEvent
    /// codes the town listens to.
    /// </summary>
    public static class CityMessageType
    {
        public const int OnLevelChange = (int)PlayerEvent.LevelChange;
        public const int OnExpChange = (int)PlayerEvent.ExpChange;
        public const int OnOpenNewCampDepolyList = (int)PlayerEvent.DeployChange;
        public const int OnMoneyChange = (int)MainTownEvent.MoneyChange;
        public const int OnModRedChange = (int)MainTownEvent.ModRedChange;
        public const int OnModUnlock = (int)MainTownEvent.ShowFun;
    }
}
