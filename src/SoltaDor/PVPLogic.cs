/*
 * Runs a PvP battlefield stage on top of BaseRepLogic. Init loads the battlefield config, places
 * scene items and subscribes to unit death and revive. StartFight builds per-player stats, and
 * Update advances the clock and settles the result when time runs out. In the single free-for-all,
 * dead players leave, the last one standing wins, and after a configured delay a shrinking zone
 * buffs players outside it. In the camp battle, each death adds the dead player's worth to a score
 * chosen by that player's team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using msg;

namespace SoltaDor
{
    public class PVPLogic : BaseRepLogic
    {
        private int m_MyScore = 0;        //我方积分
        private int m_EnemyScore = 0;     //敌方积分
        private int m_Time = 0;
        /// <summary>
        /// Replaced by the config times in Init. A value of 0 disables the time limit.
        /// </summary>
        private int TTL_TIME = 360000;    //持续时间
        private int m_PlayerCount = 0;    //玩家人数
        private ConfBattlefield m_cfgBattle = null;
        private Dictionary<long, PVPPlayerData> m_dictData = null;

        /// <summary>
        /// Zone radius around m_CenterPos. Players at or beyond m_MapRadius - m_BuffItemsDist get
        /// the zone buff.
        /// </summary>
        private int m_MapRadius = 5000;   //圆形范围
        public int MapRadius { get { return m_MapRadius; } }

        private bool m_HasBuffItems = false;
        private int m_BuffItemTime = 0;
        private MnVector3 m_CenterPos = MnVector3.zero;
        /// <summary>
        /// Grows by 100 per shrink interval, so after three intervals the edge sits at 5000 - 300 =
        /// 4700.
        /// </summary>
        private int m_BuffItemsDist = 0;
        public int BuffItemsDist { get { return m_BuffItemsDist; } }

        private int m_buffSn = 9997;

        public int MyScore { get { return m_MyScore; } }
        public int EnemyScore { get { return m_EnemyScore; } }
        public Dictionary<long, PVPPlayerData> DictPlayerData { get { return m_dictData; } }

        public override void Init(int fightSn)
        {
            base.Init(fightSn);

            m_cfgBattle = ConfBattlefield.Get(fightSn);

            //初始化场景摆件
            InitSceneItems(m_cfgBattle.sceneItems);
            StageObject.Instance.IsFighting = true;

            m_Time = 0;
            TTL_TIME = m_cfgBattle.times;
            Messenger<long, long>.AddListener(Protocol.E_MESSENGER_UNIT_DIE, OnUnitDie);
            Messenger<long>.AddListener(Protocol.E_MESSENGER_UNIT_REVIVE, OnUnitRevive);
            // The initial broadcast lets listeners show 0 of the total before the first Update.
            Messenger<int, int>.Broadcast(Protocol.E_MESSENGER_PVP_TIME, m_Time, TTL_TIME);
        }

        public override void StartFight()
        {
            m_dictData = new Dictionary<long, PVPPlayerData>();
            base.StartFight();

            var dataList = StageObject.Instance.PlayerObjectList;
            for (int i = 0; i < dataList.Count; i++)
            {
                PlayerObject player = dataList[i];
                PVPPlayerData data = new PVPPlayerData();
                data.battleId = player.ID;
                data.humanId = player.humanInfo.id;
                data.killCount = 0;
                data.dieCount = 0;
                // In the camp battle this is what the player's death is worth. It starts at 2,
                // rises by one per kill up to m_cfgBattle.value[0], and resets to 2 after the
                // player dies.
                data.data = 2;
                m_dictData[player.ID] = data;
            }
            m_PlayerCount = StageObject.Instance.PlayerObjectList.Count;

            //初始化场景Bufff道具
            m_HasBuffItems = false;
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<long, long>.RemoveListener(Protocol.E_MESSENGER_UNIT_DIE, OnUnitDie);
            Messenger<long>.RemoveListener(Protocol.E_MESSENGER_UNIT_REVIVE, OnUnitRevive);
        }

        //敌对角色死掉
        private void OnUnitDie(long battleID, long killerID)
        {
            WorldObject enemyObj = StageObject.Instance.GetWorldObject(battleID);
            if (enemyObj == null)
            {
                return;
            }

            // Only player deaths affect stats or scores.
            var player = enemyObj as PlayerObject;
            if (player == null)
            {
                return;
            }

            PVPPlayerData PlayerData = null;
            // The dead and killer lookups are independent. A killer missing from the table, such
            // as a non-player, gets no kill count.
            if (m_dictData.TryGetValue(battleID, out PlayerData))
            {
                PlayerData.dieCount++;
            }

            PVPPlayerData killerPlayerData = null;
            if (m_dictData.TryGetValue(killerID, out killerPlayerData))
            {
                killerPlayerData.killCount++;
            }

            //单场混战
            if (BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
            {
                // The free-for-all has no respawn: the dead player is removed and the remaining
                // count is broadcast.
                player.CanRevive = false;
                player.LeaveStage();
                m_PlayerCount--;
                Messenger<int>.Broadcast(Protocol.E_MESSENGER_PVP_COUNT, m_PlayerCount);
                // Once the stage has left Running, deaths still shrink the count but no longer
                // change the outcome.
                if (StageObject.Instance.Status != StageStatus.Running)
                {
                    return;
                }

                if (battleID == PlayerModel.Instance.BattleID)
                {
                    // For the local player, the score is the remaining count plus one, and the
                    // stage is lost. For example, with 3 players left after this death, it becomes
                    // 4.
                    m_MyScore = m_PlayerCount + 1;
                    StageObject.Instance.Status = StageStatus.Defeat;
                }
                else if (m_PlayerCount == 1)
                {
                    // The local player is still alive here, because its own death would already
                    // have taken the stage out of Running. So it is the last one left, with score
                    // 1.
                    m_MyScore = 1;
                    StageObject.Instance.Status = StageStatus.Victory;
                }

                return;
            }

            //阵营8v8
            if (BattleLogicModule.Instance.FightType == EFight.FightBattlefield)
            {
                if (PlayerData != null && player.TeamBundleId == Protocol.BUNDLEID_BATTLEFIELD_ONE)
                {
                    // The dead player's worth goes to m_MyScore when that player is on team
                    // BUNDLEID_BATTLEFIELD_ONE, and to m_EnemyScore otherwise. For example, a
                    // player worth 4 dying on team one adds 4 to m_MyScore.
                    m_MyScore += PlayerData.data;
                }
                else if (PlayerData != null)
                {
                    m_EnemyScore += PlayerData.data;
                }
                // The killer's worth rises by one per kill, capped at m_cfgBattle.value[0]. With a
                // cap of 5 it goes 2, 3, 4, 5 and then stays at 5.
                if (killerPlayerData != null && killerPlayerData.data < m_cfgBattle.value[0])
                {
                    killerPlayerData.data++;
                }
                if (PlayerData != null)
                {
                    // The reset comes after the score is added, so the worth counted is the
                    // pre-death value.
                    PlayerData.data = 2;
                }
                Messenger<int, int>.Broadcast(Protocol.E_MESSENGER_PVP_COUNT, m_MyScore, m_EnemyScore);
                if (PlayerData != null)
                {
                    Messenger<PVPPlayerData>.Broadcast(Protocol.E_MESSENGER_BATTLEFIELD_KILL, PlayerData);
                }
                if (killerPlayerData != null)
                {
                    Messenger<PVPPlayerData>.Broadcast(Protocol.E_MESSENGER_BATTLEFIELD_KILL, killerPlayerData);
                }
                return;
            }
        }

        //复活后加属性
        private void OnUnitRevive(long battleId)
        {
            WorldObject enemyObj = StageObject.Instance.GetWorldObject(battleId);
            if (enemyObj == null)
            {
                return;
            }

            var player = enemyObj as PlayerObject;
            if (player == null)
            {
                return;
            }

            // Every configured revive buff is added on each revive, in both fight types.
            for (int i = 0; i < m_cfgBattle.reliveBuff.Length; i++)
            {
                UnitBuffProxy.AddBuff(player, m_cfgBattle.reliveBuff[i]);
            }
        }

        public override void Update(int deltaTime)
        {
            base.Update(deltaTime);

            // The clock only advances while Running, so the outcome is set once and time stops
            // counting afterwards.
            if (StageObject.Instance.Status != StageStatus.Running)
            {
                return;
            }

            m_Time += deltaTime;

            if (BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
            {
                // In the free-for-all, value[0] is the delay before the zone applies and value[1]
                // is the shrink interval. In the camp battle, value[0] is the worth cap instead.
                if (m_HasBuffItems)
                {
                    m_BuffItemTime += deltaTime;
                    if (m_BuffItemTime >= m_cfgBattle.value[1])
                    {
                        // Resetting to 0 rather than subtracting the interval drops any leftover
                        // time from an overshooting frame.
                        m_BuffItemTime = 0;
                        m_BuffItemsDist += 100;
                        Messenger.Broadcast(Protocol.E_MESSENGER_BUFF_ITEMS_DIST);
                    }
                    CheckBuff();
                }
                else
                {
                    if (m_Time >= m_cfgBattle.value[0])
                    {
                        m_HasBuffItems = true;
                    }
                    // Held at 0 until the zone starts, so the first shrink comes a full interval
                    // later.
                    m_BuffItemTime = 0;
                }
            }

            // With a limit of 0, this method never ends the stage on time.
            if (TTL_TIME == 0)
            {
                return;
            }

            if (m_Time < TTL_TIME)
            {
                Messenger<int, int>.Broadcast(Protocol.E_MESSENGER_PVP_TIME, m_Time, TTL_TIME);
                return;
            }

            // At time-out a tie counts as a loss, so 10 to 10 is Defeat.
            if (m_MyScore > m_EnemyScore)
            {
                StageObject.Instance.Status = StageStatus.Victory;
            }
            else
            {
                StageObject.Instance.Status = StageStatus.Defeat;
            }
        }

        //检测BUFFITEMS道具
        private void CheckBuff()
        {
            var dataList = StageObject.Instance.PlayerObjectList;
            for (int i = 0; i < dataList.Count; i++)
            {
                PlayerObject player = dataList[i];
                MnVector3 dis = player.transform.Position - m_CenterPos;
                MnDouble dist = dis.magnitude;
                // After two shrinks the edge is 4800, so a player 4850 from m_CenterPos gets the
                // buff and one at 4700 loses it.
                if (dist >= m_MapRadius - m_BuffItemsDist)
                {
                    // The HasBuff checks stop the buff from being re-added every frame and skip
                    // removal when it is absent.
                    if (!UnitBuffProxy.HasBuff(player, 0, m_buffSn))
                    {
                        UnitBuffProxy.AddBuff(player, m_buffSn);
                    }
                }
                else
                {
                    if (UnitBuffProxy.HasBuff(player, 0, m_buffSn))
                    {
                        UnitBuffProxy.RemoveBuff(player, 0, m_buffSn);
                    }
                }
            }
        }
    }
}
