/*
 * Starts the simulate-frame, battle-frame, battle-logic and battle-present modules, in that order,
 * only when SceneModule reports a rep map; elsewhere it just logs.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 战斗启动
    /// </summary>
    public class FightStartCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("FightStartCommand.");

            if (SceneModule.Instance.IsInRepMap)
            {
                SimulateFrameModule.Instance.Start();
                BattleFrameModule.Instance.Start();
                BattleLogicModule.Instance.Start();
                BattlePresentModule.Instance.Start();
            }
        }

    }
}
