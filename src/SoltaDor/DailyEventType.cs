namespace SoltaDor
{
    /// <summary>
    /// Function sns (ConfFunction.sn, the msg.EMod of the function) whose main town buttons show
    /// a red dot.
    /// </summary>
    public enum DailyEventType
    {
        Package = msg.EMod.ModEquip,        //背包
        Wing = msg.EMod.ModWeapon,          //武器
        Mounts = msg.EMod.ModHorse,         //坐骑
        Cloak = msg.EMod.ModCloak,          //披风
        LineUp = msg.EMod.ModHumanDeploy,   //阵容
    }

    /// <summary>
    /// Daily event sns (the cases of DailyEventModule.NpcPathFinding) whose timers GetTypeTime
    /// gives.
    /// </summary>
    public enum DailySN
    {
        RandomRep = 3,              //随机副本
        ChallengeRepEndTime = 5,    //挑战副本（开放中）
        ChallengeRepOpenTime = 6,   //挑战副本（未开放）
        SuperMainInst = 7,          //精英主线副本
    }
}
