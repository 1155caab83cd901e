// Stand-in for the game server's dungeon replies: the end, revive and leave of a single-player instance.
using msg;

namespace GameServer
{
    public partial class Game
    {
        // ReliveModel shows any non-zero code as a tip.
        private const int REVIVE_REFUSED = (int)EErrorCode.EC_SERVER_NO_VALID;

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
                if (rep.Exp > 0)
                {
                    role.Money[(int)EMoney.Exp] += rep.Exp;
                    session.Send(new SCMoneyInfoChange { money = Human(role).money });
                }
            }
            session.Send(new SCInstEnd());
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
            // As a switch: the client's echo CSStageSwitch for a public scene gets no second reply.
            role.SwitchPending = true;
            session.Send(new SCStageSwitch { stageSn = role.StageSn });
        }
    }
}
