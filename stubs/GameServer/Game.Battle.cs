// Stand-in for the game server's dungeon replies: the drops, end, revive and leave of a single-player instance.
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        // ReliveModel shows any non-zero code as a tip.
        private const int REVIVE_REFUSED = (int)EErrorCode.EC_SERVER_NO_VALID;
        // ConfMonster types (MonsterType): Mini to Large drop as normal monsters, then Elite and Boss.
        private const int MONSTER_ELITE = 4;
        private const int MONSTER_BOSS = 5;

        partial void AddBattleHandlers()
        {
            m_handlers.Add(MsgDef.CSInstEnd, On<CSInstEnd>(OnCSInstEnd));
            m_handlers.Add(MsgDef.CSInstRevive, On<CSInstRevive>(OnCSInstRevive));
            m_handlers.Add(MsgDef.CSInstLeave, On<CSInstLeave>(OnCSInstLeave));
        }

        /// <summary>
        /// A won instance: the first end of the entered one pays its Rep exp and marks it cleared.
        /// SCInstEnd always answers (the local test battle enters no instance on the server).
        /// </summary>
        private void OnCSInstEnd(Session session, CSInstEnd req)
        {
            Role role = session.Role;
            if (role == null) return;
            RepRow rep = m_tables.Rep(req.repSn);
            if (rep != null && req.repSn == role.InstRepSn && !role.InstEnded)
            {
                role.InstEnded = true;
                role.ClearedReps.Add(rep.Sn);
                long coin = 0;
                if (role.InstDrops != null)
                {
                    foreach (DProduce money in new[] { role.InstDrops.monsterMoney, role.InstDrops.eliteMoney, role.InstDrops.bossMoney })
                    {
                        if (money != null) coin += money.num;
                    }
                }
                if (rep.Exp > 0 || coin > 0)
                {
                    role.Money[(int)EMoney.Exp] += rep.Exp;
                    role.Money[(int)EMoney.Coin] += coin;
                    session.Send(new SCMoneyInfoChange { money = Human(role).money });
                }
            }
            session.Send(new SCInstEnd());
        }

        /// <summary>
        /// The coins an entered Rep drops, paid when it is won: one pile of the Rep's average for
        /// each enemy its zones spawn, by normal, elite and boss monsters (RepModel shares them out).
        /// </summary>
        public DDropProduce InstDrops(Role role, int repSn)
        {
            int normal = 0, elite = 0, boss = 0;
            RepRow rep = m_tables.Rep(repSn);
            if (rep != null)
            {
                foreach (KeyValuePair<int, int> enemies in rep.Enemies)
                {
                    if (enemies.Key == MONSTER_BOSS) boss += rep.BossCoinAverage * enemies.Value;
                    else if (enemies.Key == MONSTER_ELITE) elite += rep.EliteCoinAverage * enemies.Value;
                    else normal += rep.MonsterCoinAverage * enemies.Value;
                }
            }
            role.InstDrops = new DDropProduce { monsterMoney = Coins(normal), eliteMoney = Coins(elite), bossMoney = Coins(boss) };
            return role.InstDrops;
        }

        private static DProduce Coins(int num)
        {
            return num > 0 ? new DProduce { sn = (int)EMoney.Coin, num = num } : null;
        }

        /// <summary>A revive inside an entered instance whose Rep allows it.</summary>
        private void OnCSInstRevive(Session session, CSInstRevive req)
        {
            Role role = session.Role;
            if (role == null) return;
            RepRow rep = m_tables.Rep(role.InstRepSn);
            SCInstRevive reply = new SCInstRevive();
            if (rep == null || !rep.CanResurrect || role.InstEnded)
            {
                reply.resultCode = REVIVE_REFUSED;
            }
            else
            {
                role.InstRevives++;
            }
            session.Send(reply);
        }

        /// <summary>CSInstLeave has no reply of its own: the role's town stage is switched to again.</summary>
        private void OnCSInstLeave(Session session, CSInstLeave req)
        {
            Role role = session.Role;
            if (role == null) return;
            role.InstRepSn = 0;
            role.InstEnded = false;
            role.InstRevives = 0;
            role.InstDrops = null;
            // A challenge left from its pause window ends as CSChallengeRepLeave ends it.
            if (role.ChallRepSn != 0) role.ChallRepSn = 0;
            // A random rep run left through the pause ends for the role.
            if (role.Run != null)
            {
                LeaveRun(role);
            }
            // As a switch: the client's echo CSStageSwitch for a public scene gets no second reply.
            role.SwitchPending = true;
            session.Send(new SCStageSwitch { stageSn = role.StageSn });
        }
    }
}
