// Stand-in for the game server's town: players seeing each other in a stage, quests and their rewards, level and function unlocks, scrolling notices, tier promotion.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using msg;

namespace GameServer
{
    public partial class Game
    {
        // Map types of ConfMap (EMap): only a public scene shows other players.
        private const int MAP_PUBLIC = 4;
        // Function open type 1: the role's level reaches openValue.
        private const int OPEN_BY_LEVEL = 1;
        // Item type 1 is money; its sn is the EMoney index.
        private const int ITEM_MONEY = 1;
        // SysMsg shown when a promotion's conditions are not met.
        private const int PROMOTE_NOT_MET = 67;

        partial void AddTownHandlers()
        {
            m_handlers.Add(MsgDef.CSStageMove, On<CSStageMove>(OnCSStageMove));
            m_handlers.Add(MsgDef.CSQuestMappingRepSn, On<CSQuestMappingRepSn>(OnCSQuestMappingRepSn));
            m_handlers.Add(MsgDef.CSQuestFinish, On<CSQuestFinish>(OnCSQuestFinish));
            m_handlers.Add(MsgDef.CSInstEnter, On<CSInstEnter>(OnCSInstEnter));
            m_handlers.Add(MsgDef.CSQuestPromote, On<CSQuestPromote>(OnCSQuestPromote));
            AddActHandlers();
            // Others in the stage see a player come when it enters the stage and go when it
            // switches stage or logs out.
            Chain(MsgDef.CSStageEnter, session => { }, AppearInStage);
            int oldStage = 0;
            Chain(MsgDef.CSStageSwitch, session => oldStage = session.Role != null ? session.Role.StageSn : 0,
                session => { if (session.Role != null && session.Role.StageSn != oldStage) DisappearFromStage(session, oldStage); });
            Chain(MsgDef.CSLogout, session => { if (session.Role != null) DisappearFromStage(session, session.Role.StageSn); }, session => { });
            // The first end of a quest's instance, won, finishes that quest.
            bool ended = false;
            Chain(MsgDef.CSInstEnd, session => ended = session.Role == null || session.Role.InstEnded,
                session => { if (!ended && session.Role.InstEnded && session.Role.InstQuestSn != 0) FinishQuest(session, session.Role.InstQuestSn); });
        }

        /// <summary>Runs before and after around the handler already registered for id.</summary>
        private void Chain(int id, Action<Session> before, Action<Session> after)
        {
            Action<Session, Stream> handler = m_handlers[id];
            m_handlers[id] = (session, body) => { before(session); handler(session, body); after(session); };
        }

        partial void FillTownHuman(Role role, DHuman human)
        {
            if (role.Quests == null)
            {
                role.Quests = new List<int>();
                if (m_tables.Quests.Count > 0) role.Quests.Add(m_tables.Quests[0].Sn);
                UnlockMods(role);
                role.Combat = LevelCombat(role.Level);
                // A new role starts with its level's full stamina (LevelUp lvActMax).
                role.Money[(int)EMoney.Act] = LevelValue(role, "lvActMax");
            }
            human.combat = role.Combat;
            human.tierId = role.TierId;
            human.money.Coin = role.Money[(int)EMoney.Coin];
            human.money.Gold = role.Money[(int)EMoney.Gold];
            human.money.Exp = role.Money[(int)EMoney.Exp];
            RegainAct(role);
            human.money.Act = role.Money[(int)EMoney.Act];
            if (role.ActBuyDay == DateTime.UtcNow.AddHours(-ParamInt("dailyHourReset")).ToString("yyyyMMdd")) human.dDailyCostBuy.dailyActBuyNum = role.ActBuyNum;
            foreach (int[] mod in role.Mods) human.modUnlockSnList.Add(new DModInfo { sn = mod[0], order = mod[1] });
        }

        partial void SendTownInit(Session session)
        {
            session.Send(QuestInfo(session.Role));
            // The operator's notices (notice.json beside the server, as the center serves them)
            // scroll in the town in the role's language: the table CreateNotice plays from, and
            // each one played on login.
            string file = Path.Combine(AppContext.BaseDirectory, "notice.json");
            if (!File.Exists(file)) return;
            System.Text.Json.JsonElement items;
            if (!System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)).RootElement.TryGetProperty(session.Role.Language.ToString(), out items)) return;
            SCNoticeInfo info = new SCNoticeInfo();
            foreach (System.Text.Json.JsonElement item in items.EnumerateArray())
            {
                info.dNotice.Add(new DNotice { id = info.dNotice.Count + 1, showType = 1, rollingTime = 10, content = item.GetProperty("content").GetString() });
            }
            session.Send(info);
            foreach (DNotice notice in info.dNotice) session.Send(new SCNoticeMsg { dNotice = notice });
        }

        /// <summary>
        /// The offered quests with their instances; TaskModule reads the first entry, so no quest
        /// is sent as one entry of quest 0.
        /// </summary>
        private SCQuestInfo QuestInfo(Role role)
        {
            SCQuestInfo info = new SCQuestInfo();
            foreach (int sn in role.Quests)
            {
                // The recommended combat is that of a player at the quest's level limit; the
                // difficulty scale (TaskModule.GetHardStr divides by it) is the same, at least 1.
                QuestRow quest = m_tables.Quest(sn);
                int recommend = quest != null ? LevelCombat(quest.LevelLimit) : 0;
                info.dQuestInfo.Add(new DQuestInfo { questSn = sn, repSn = QuestRep(sn), combatRecommend = recommend, combatPunishParam = Math.Max(1, recommend) });
            }
            if (info.dQuestInfo.Count == 0) info.dQuestInfo.Add(new DQuestInfo());
            return info;
        }

        // A quest fought in an instance names its Rep first in customId.
        private int QuestRep(int questSn)
        {
            QuestRow quest = m_tables.Quest(questSn);
            return quest != null && quest.FinishType == 1 && quest.CustomId.Length > 0 ? quest.CustomId[0] : 0;
        }

        private List<Session> OthersInStage(Session session, int stageSn)
        {
            List<Session> others = new List<Session>();
            int mapType;
            if (!m_tables.StageMapTypes.TryGetValue(stageSn, out mapType) || mapType != MAP_PUBLIC) return others;
            foreach (Session other in m_sessions)
            {
                if (other != session && other.Role != null && other.Role.Online && other.Role.StageSn == stageSn) others.Add(other);
            }
            return others;
        }

        private static DStageHuman StageHuman(Role role)
        {
            return new DStageHuman
            {
                id = role.Id, name = role.Name, playerSn = role.PlayerSn, cloakSn = role.CloakSn,
                pos = new DVector2 { x = role.PosX, y = role.PosY }, dir = new DVector2 { x = role.DirX, y = role.DirY },
            };
        }

        /// <summary>The entering player sees the others in its stage, and they see it.</summary>
        private void AppearInStage(Session session)
        {
            if (session.Role == null) return;
            List<Session> others = OthersInStage(session, session.Role.StageSn);
            if (others.Count == 0) return;
            SCStageHumanAppear them = new SCStageHumanAppear();
            SCStageHumanAppear me = new SCStageHumanAppear();
            me.dStageHuman.Add(StageHuman(session.Role));
            foreach (Session other in others)
            {
                them.dStageHuman.Add(StageHuman(other.Role));
                other.Send(me);
            }
            session.Send(them);
        }

        private void DisappearFromStage(Session session, int stageSn)
        {
            SCStageHumanDisappear gone = new SCStageHumanDisappear();
            gone.id.Add(session.Role.Id);
            foreach (Session other in OthersInStage(session, stageSn)) other.Send(gone);
        }

        /// <summary>The step is kept as the player's position and passed to the others in the stage.</summary>
        private void OnCSStageMove(Session session, CSStageMove req)
        {
            Role role = session.Role;
            if (role == null || req.dStageMove == null) return;
            DStageMove step = req.dStageMove;
            if (step.pos != null)
            {
                role.PosX = step.pos.x;
                role.PosY = step.pos.y;
            }
            if (step.dir != null)
            {
                role.DirX = step.dir.x;
                role.DirY = step.dir.y;
            }
            SCStageMove move = new SCStageMove();
            move.id = role.Id;
            move.dStageMove.Add(step);
            foreach (Session other in OthersInStage(session, role.StageSn)) other.Send(move);
        }

        /// <summary>The instance of each asked quest that the role has on offer.</summary>
        private void OnCSQuestMappingRepSn(Session session, CSQuestMappingRepSn req)
        {
            if (session.Role == null) return;
            SCQuestMappingRepSn reply = new SCQuestMappingRepSn();
            foreach (int sn in req.questSn)
            {
                if (!session.Role.Quests.Contains(sn)) continue;
                QuestRow quest = m_tables.Quest(sn);
                int recommend = quest != null ? LevelCombat(quest.LevelLimit) : 0;
                reply.dQuestToRepSn.Add(new DQuestToRepSn { questSn = sn, repSn = QuestRep(sn), combatRecommend = recommend, combatPunishParam = Math.Max(1, recommend) });
            }
            session.Send(reply);
        }

        /// <summary>An offered quest's instance: its Rep, as RepModel loads it.</summary>
        private void OnCSInstEnter(Session session, CSInstEnter req)
        {
            Role role = session.Role;
            if (role == null) return;
            int repSn = role.Quests.Contains(req.questSn) ? QuestRep(req.questSn) : 0;
            if (repSn == 0)
            {
                // Nothing to enter: the town stage again, which also closes the wait popup.
                session.Send(new SCStageSwitch { stageSn = role.StageSn });
                return;
            }
            role.InstRepSn = repSn; role.InstEnded = false; role.InstRevives = 0; role.InstQuestSn = req.questSn;
            SCInstEnterEnd end = new SCInstEnterEnd();
            end.repSn = repSn;
            end.drops.Add(InstDrops(role, repSn));
            session.Send(end);
        }

        private void OnCSQuestFinish(Session session, CSQuestFinish req)
        {
            if (session.Role == null) return;
            FinishQuest(session, req.questSn);
        }

        /// <summary>
        /// An offered quest within the role's level is done: its follow-up is offered instead, its
        /// rewards paid, and the changes pushed (level before money) before the new quest list.
        /// </summary>
        public void FinishQuest(Session session, int questSn)
        {
            Role role = session.Role;
            QuestRow quest = m_tables.Quest(questSn);
            if (quest == null || !role.Quests.Contains(questSn) || quest.LevelLimit > role.Level)
            {
                session.Send(QuestInfo(role));
                return;
            }
            role.Quests.Remove(questSn);
            if (m_tables.Quest(quest.FollowUp) != null) role.Quests.Add(quest.FollowUp);
            foreach (string reward in quest.Reward)
            {
                string[] parts = reward.Split(';');
                int sn = int.Parse(parts[0]);
                int type;
                if (m_tables.ItemTypes.TryGetValue(sn, out type) && type == ITEM_MONEY && sn < role.Money.Length)
                {
                    role.Money[sn] += parts.Length > 1 ? long.Parse(parts[1]) : 1;
                }
            }
            int oldLevel = role.Level;
            int[] row;
            while (m_tables.Levels.TryGetValue(role.Level, out row) && m_tables.Levels.ContainsKey(role.Level + 1)
                && row[0] > 0 && role.Money[(int)EMoney.Exp] >= row[0])
            {
                role.Money[(int)EMoney.Exp] -= row[0];
                role.Level++;
            }
            DHuman human = Human(role);
            // The level first: the HUD reads the new experience against the level it holds.
            if (role.Level != oldLevel) session.Send(new SCLevelChange { level = role.Level });
            session.Send(new SCMoneyInfoChange { money = human.money });
            if (role.Level != oldLevel)
            {
                SCModUnlock unlock = new SCModUnlock();
                foreach (int[] mod in UnlockMods(role)) unlock.snList.Add(new DModInfo { sn = mod[0], order = mod[1] });
                if (unlock.snList.Count > 0) session.Send(unlock);
                int combat = human.combat;
                if (combat != role.Combat)
                {
                    role.Combat = combat;
                    session.Send(new SCPropInfoChange { combat = combat, prop = human.prop });
                }
            }
            session.Send(QuestInfo(role));
            // A role of tier 0 is promoted by itself once its level meets that tier's gate.
            if (role.Level != oldLevel && role.TierId == 0 && PromoteGateMet(role)) Promote(session);
        }

        /// <summary>Adds the functions the role's level now opens and returns them.</summary>
        private List<int[]> UnlockMods(Role role)
        {
            List<int[]> added = new List<int[]>();
            foreach (int[] fun in m_tables.Functions)
            {
                bool open = fun[2] == OPEN_BY_LEVEL && fun[3] <= role.Level && (fun[4] != OPEN_BY_LEVEL || fun[5] <= role.Level);
                if (!open || role.Mods.Exists(m => m[0] == fun[0] && m[1] == fun[1])) continue;
                int[] mod = new int[] { fun[0], fun[1] };
                role.Mods.Add(mod);
                added.Add(mod);
            }
            return added;
        }

        private int LevelCombat(int level)
        {
            int[] row;
            return m_tables.Levels.TryGetValue(level, out row) ? row[1] : 0;
        }

        /// <summary>
        /// The tier's level gate is met and, where the tier asks it, no main quest (type 1) is
        /// left on offer; a next tier exists.
        /// </summary>
        private bool PromoteGateMet(Role role)
        {
            int[] tier;
            bool mainLeft = role.Quests.Exists(sn => m_tables.Quest(sn) != null && m_tables.Quest(sn).Type == 1);
            return m_tables.Tiers.TryGetValue(role.TierId, out tier) && role.Level >= tier[0] && !(tier[2] == 1 && mainLeft) && m_tables.Tiers.ContainsKey(role.TierId + 1);
        }

        /// <summary>The next tier once its gate is met (PromotePanel's request).</summary>
        private void OnCSQuestPromote(Session session, CSQuestPromote req)
        {
            Role role = session.Role;
            if (role == null) return;
            if (!PromoteGateMet(role))
            {
                session.Send(new SCQuestPromoteResult { resultCode = PROMOTE_NOT_MET });
                return;
            }
            session.Send(new SCQuestPromoteResult { resultCode = (int)EErrorCode.EC_OK });
            Promote(session);
        }

        /// <summary>
        /// The role enters the next tier, whose server is this same one: TierModule moves a player
        /// of tier 0 there (logs in again).
        /// </summary>
        private void Promote(Session session)
        {
            session.Role.TierId++;
            IPEndPoint here = (IPEndPoint)m_listener.LocalEndpoint;
            session.Send(new SCQuestPromoteAutoResult { ip = here.Address.ToString(), port = here.Port, resultCode = (int)EErrorCode.EC_OK });
        }
    }
}
