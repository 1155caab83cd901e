// Stand-in game server, Social area: chat relay, mail, the combat ranking (lottery and challenge in Game.Social.*.cs).
using System;
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        private long m_nextMailId = 1;

        partial void AddSocialHandlers()
        {
            m_handlers.Add(MsgDef.CSChat, On<CSChat>(OnCSChat));
            m_handlers.Add(MsgDef.CSOpenMailList, On<CSOpenMailList>(OnCSOpenMailList));
            m_handlers.Add(MsgDef.CSReadMail, On<CSReadMail>(OnCSReadMail));
            m_handlers.Add(MsgDef.CSPickupMailItem, On<CSPickupMailItem>(OnCSPickupMailItem));
            m_handlers.Add(MsgDef.CSSendMail, On<CSSendMail>(OnCSSendMail));
            m_handlers.Add(MsgDef.CSRankCombat, On<CSRankCombat>(OnCSRankCombat));
            AddLotteryHandlers();
            AddChallengeHandlers();
        }

        // The welcome mail's attachment (money sn, num): the stand-in's choice, the Mail table has
        // no attachment column.
        private static readonly int[] WELCOME_GIFT = { (int)EMoney.Coin, 300, (int)EMoney.Gold, 100 };

        /// <summary>
        /// A role's first login puts a system mail of each Mail row in its box, the first with the
        /// welcome gift attached; unread mail is announced.
        /// </summary>
        partial void SendSocialInit(Session session)
        {
            Role role = session.Role;
            if (!role.WelcomeMailsSent)
            {
                role.WelcomeMailsSent = true;
                foreach (Dictionary<string, object> row in m_tables.Mails)
                {
                    DMail mail = NewMail("系统", "", "");
                    mail.mailSn = (int)row["sn"];
                    // A ms older each, so the list (newest first) keeps the table's order.
                    mail.acceptTimestamp -= role.Mails.Count;
                    for (int i = 0; role.Mails.Count == 0 && i < WELCOME_GIFT.Length; i += 2) mail.produces.Add(new DProduce { sn = WELCOME_GIFT[i], num = WELCOME_GIFT[i + 1] });
                    role.Mails.Add(mail);
                }
            }
            if (role.Mails.Exists(m => !m.read)) session.Send(new SCMailNewRemind());
        }

        /// <summary>
        /// Money items (sn = EMoney index) go to the role's money, equipment (Item type 2) as new
        /// pieces to the bag and horse gear (type 6) to the held horse items; the client is told.
        /// </summary>
        private void GiveProduces(Session session, List<DProduce> produces)
        {
            bool money = false;
            SCEquipUpdate pieces = new SCEquipUpdate();
            foreach (DProduce p in produces)
            {
                Row item = Tables.Find(m_tables.Items, "sn", p.sn);
                if (p.sn > 0 && p.sn < session.Role.Money.Length)
                {
                    session.Role.Money[p.sn] += p.num;
                    money = true;
                }
                else if (item != null && item.I("type") == 2)
                {
                    EnsureGear(session.Role);
                    for (int i = 0; i < p.num; i++) pieces.updateList.Add(Update(NewEquip(session.Role, item, EContainer.Bag), EOption.Add));
                }
                else if (item != null && item.I("type") == 6 && p.num > 0)
                {
                    EnsureGear(session.Role);
                    ChangeHorseItem(session, session.Role, p.sn, p.num);
                }
            }
            if (money) session.Send(new SCMoneyInfoChange { money = Human(session.Role).money });
            if (pieces.updateList.Count > 0) session.Send(pieces);
        }

        /// <summary>
        /// Takes num of a money item; false (nothing taken) when the role holds less.
        /// </summary>
        private bool PayItem(Session session, int itemSn, long num)
        {
            long[] money = session.Role.Money;
            if (itemSn <= 0 || itemSn >= money.Length || money[itemSn] < num) return false;
            money[itemSn] -= num;
            session.Send(new SCMoneyInfoChange { money = Human(session.Role).money });
            return true;
        }

        /// <summary>
        /// World and recruit lines go to every online role, team lines to the sender's team; the
        /// system channel and empty lines are refused.
        /// </summary>
        private void OnCSChat(Session session, CSChat req)
        {
            Role role = session.Role;
            if (role == null || string.IsNullOrEmpty(req.content) || req.channel == EChannel.ChannelSystem) return;
            DChat chat = new DChat();
            chat.content = req.content;
            chat.id = role.Id;
            chat.isShortcut = req.isShortcut;
            chat.name = role.Name;
            chat.time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            chat.type = req.channel;
            List<Role> to = new List<Role>();
            if (req.channel == EChannel.ChannelTeam)
            {
                if (role.Team != null) to.AddRange(role.Team.Members);
                if (!to.Contains(role)) to.Add(role);
            }
            SCChat sc = new SCChat();
            sc.chats.Add(chat);
            foreach (Session other in m_sessions)
            {
                if (other.Role == null || !other.Role.Online) continue;
                if (req.channel == EChannel.ChannelTeam && !to.Contains(other.Role)) continue;
                other.Send(sc);
            }
        }

        private DMail NewMail(string sender, string title, string content)
        {
            DMail mail = new DMail();
            mail.id = (m_nextMailId++).ToString();
            mail.senderName = sender;
            mail.title = title;
            mail.content = content;
            mail.acceptTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // Kept 30 days; the client's MailItem refuses a mail without a delete time.
            mail.deleteTimestamp = mail.acceptTimestamp + 30L * 24 * 3600 * 1000;
            return mail;
        }

        private void OnCSOpenMailList(Session session, CSOpenMailList req)
        {
            if (session.Role == null) return;
            SCMailList sc = new SCMailList();
            sc.mails.AddRange(session.Role.Mails);
            session.Send(sc);
        }

        private void OnCSReadMail(Session session, CSReadMail req)
        {
            if (session.Role == null) return;
            DMail mail = session.Role.Mails.Find(m => m.id == req.id);
            if (mail == null) return;
            mail.read = true;
            SCReadMail sc = new SCReadMail();
            sc.id = mail.id;
            session.Send(sc);
        }

        /// <summary>
        /// The attachments go to the role once; a mail without them, or taken already, answers
        /// EC_SERVER_NO_VALID.
        /// </summary>
        private void OnCSPickupMailItem(Session session, CSPickupMailItem req)
        {
            if (session.Role == null) return;
            DMail mail = session.Role.Mails.Find(m => m.id == req.id);
            SCPickupItemMailResult sc = new SCPickupItemMailResult();
            sc.id = req.id;
            if (mail == null || mail.pickup || mail.produces.Count == 0)
            {
                sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(sc);
                return;
            }
            mail.pickup = true;
            mail.read = true;
            GiveProduces(session, mail.produces);
            session.Send(sc);
        }

        /// <summary>
        /// A mail to another role (by id); an online receiver is told at once. The sender gets no
        /// reply message (the protocol has none).
        /// </summary>
        private void OnCSSendMail(Session session, CSSendMail req)
        {
            Role to = m_players.GetRole((int)req.humanId);
            if (session.Role == null || to == null) return;
            to.Mails.Add(NewMail(session.Role.Name, req.title, req.detail));
            foreach (Session other in m_sessions)
            {
                if (other.Role == to && to.Online) other.Send(new SCMailNewRemind());
            }
        }

        /// <summary>
        /// Every role by combat power (then level), highest first; rankSelf counts from 1.
        /// </summary>
        private void OnCSRankCombat(Session session, CSRankCombat req)
        {
            if (session.Role == null) return;
            List<DRankCombat> list = new List<DRankCombat>();
            foreach (Role role in m_players.AllRoles())
            {
                DRankCombat row = new DRankCombat();
                row.combat = Human(role).combat;
                row.level = role.Level;
                row.dRank = new DRank { humanId = role.Id, name = role.Name };
                list.Add(row);
            }
            list.Sort((a, b) => a.combat != b.combat ? b.combat.CompareTo(a.combat) : b.level != a.level ? b.level.CompareTo(a.level) : a.dRank.humanId.CompareTo(b.dRank.humanId));
            SCRankCombat sc = new SCRankCombat();
            for (int i = 0; i < list.Count; ++i)
            {
                list[i].dRank.rank = i + 1;
                if (list[i].dRank.humanId == session.Role.Id) sc.rankSelf = i + 1;
            }
            sc.dRankCombat.AddRange(list);
            session.Send(sc);
        }
    }
}
