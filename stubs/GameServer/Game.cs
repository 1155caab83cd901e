// Stand-in for the game server: TCP sessions speaking ConnectAPI's frames with the client's own msg classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using msg;
using Utils;

namespace GameServer
{
    /// <summary>
    /// Frames as in src/SoltaDor/ConnectAPI.cs: Int32 length of what follows, Int32 message id,
    /// protobuf body, little-endian. Each request id has one handler in m_handlers.
    /// </summary>
    public partial class Game : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly Players m_players;
        private readonly Tables m_tables;
        private readonly Dictionary<int, Action<Session, Stream>> m_handlers;
        private readonly List<Session> m_sessions = new List<Session>();

        public Game(int port, Players players, Tables tables)
        {
            m_players = players;
            m_tables = tables;
            // MsgParser reads only SC messages, so each entry names its request class.
            m_handlers = new Dictionary<int, Action<Session, Stream>>
            {
                { MsgDef.CSLogin, On<CSLogin>(OnCSLogin) },
                { MsgDef.CSLogout, On<CSLogout>(OnCSLogout) },
                { MsgDef.CSStageEnter, On<CSStageEnter>(OnCSStageEnter) },
                { MsgDef.CSStageSwitch, On<CSStageSwitch>(OnCSStageSwitch) },
            };
            AddBattleHandlers();
            AddTeamHandlers();
            AddGearHandlers();
            AddSocialHandlers();
            // Last: the town runs its parts around handlers of the others (Chain).
            AddTownHandlers();
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Task.Run(Accept);
        }

        private static Action<Session, Stream> On<T>(Action<Session, T> handler)
        {
            return (session, body) => handler(session, ProtoBuf.Serializer.Deserialize<T>(body));
        }

        public void Dispose()
        {
            m_listener.Stop();
            lock (m_players.Lock)
            {
                foreach (Session session in m_sessions) session.Tcp.Close();
            }
        }

        private async Task Accept()
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = await m_listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                tcp.NoDelay = true;
                Session session = new Session(tcp);
                lock (m_players.Lock) m_sessions.Add(session);
                _ = Task.Run(() => Serve(session));
            }
        }

        private void Serve(Session session)
        {
            try
            {
                BinaryReader reader = new BinaryReader(session.Tcp.GetStream());
                while (true)
                {
                    int len = reader.ReadInt32();
                    int id = reader.ReadInt32();
                    byte[] body = reader.ReadBytes(len - 4);
                    Action<Session, Stream> handler;
                    if (!m_handlers.TryGetValue(id, out handler))
                    {
                        Console.WriteLine("game: no handler for message " + id);
                        continue;
                    }
                    lock (m_players.Lock)
                    {
                        handler(session, new MemoryStream(body));
                    }
                }
            }
            catch (Exception)
            {
                // The client closed the link.
            }
            lock (m_players.Lock)
            {
                // A dropped link leaves its stage as a logout does.
                if (session.Role != null && session.Role.Online) DisappearFromStage(session, session.Role.StageSn);
                if (session.Role != null) session.Role.Online = false;
                m_sessions.Remove(session);
            }
            session.Tcp.Close();
        }

        /// <summary>
        /// The role named by humanId: SCInitData, then SCLoginResult (RoleListCtrl wants the data
        /// first), then SCStageSwitch to the role's stage.
        /// </summary>
        private void OnCSLogin(Session session, CSLogin login)
        {
            Role role = m_players.GetRole((int)login.humanId);
            SCLoginResult result = new SCLoginResult();
            result.serverTime = Now();
            if (role == null)
            {
                result.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(result);
                return;
            }
            // A role holds one link: a second login kicks the first one off and closes it.
            foreach (Session other in m_sessions.ToArray())
            {
                if (other == session || other.Role != role) continue;
                other.Role = null;
                other.Send(new SCHumanKick());
                other.Tcp.Close();
            }
            role.Online = true;
            session.Role = role;
            role.Language = login.language;

            SCInitData init = new SCInitData();
            init.human = Human(role);
            init.stageSn = role.StageSn;
            session.Send(init);
            SendTownInit(session);
            SendBattleInit(session);
            SendTeamInit(session);
            SendGearInit(session);
            SendSocialInit(session);
            result.resultCode = (int)EErrorCode.EC_OK;
            session.Send(result);
            SCStageSwitch stage = new SCStageSwitch();
            stage.stageSn = role.StageSn;
            role.SwitchPending = true;
            session.Send(stage);
        }

        private void OnCSLogout(Session session, CSLogout request)
        {
            if (session.Role == null) return;
            session.Role.Online = false;
            session.Role = null;
        }

        private void OnCSStageEnter(Session session, CSStageEnter request)
        {
            if (session.Role == null) return;
            session.Role.SwitchPending = false;
            SCStageEnterEnd end = new SCStageEnterEnd();
            session.Send(end);
        }

        /// <summary>
        /// A stage of the PublicScene table becomes the role's stage; the reply names the role's
        /// stage either way.
        /// </summary>
        private void OnCSStageSwitch(Session session, CSStageSwitch req)
        {
            if (session.Role == null) return;
            // SceneModule.StartLoading asks again for the public scene it is loading: that echo
            // (the stage just switched to and not yet entered) gets no second reply, or they loop.
            if (req.stageSn == session.Role.StageSn && session.Role.SwitchPending) return;
            if (m_tables.StageSns.Contains(req.stageSn))
            {
                session.Role.StageSn = req.stageSn;
            }
            SCStageSwitch stage = new SCStageSwitch();
            stage.stageSn = session.Role.StageSn;
            session.Role.SwitchPending = true;
            session.Send(stage);
        }

        // Each area of the game (Game.<Area>.cs) registers its requests, sends its part of the
        // login data and fills its part of DHuman.
        partial void AddTownHandlers();
        partial void AddBattleHandlers();
        partial void AddTeamHandlers();
        partial void AddGearHandlers();
        partial void AddSocialHandlers();
        partial void SendTownInit(Session session);
        partial void SendBattleInit(Session session);
        partial void SendTeamInit(Session session);
        partial void SendGearInit(Session session);
        partial void SendSocialInit(Session session);
        partial void FillTownHuman(Role role, DHuman human);
        partial void FillGearHuman(Role role, DHuman human);

        private DHuman Human(Role role)
        {
            DHuman human = new DHuman();
            human.id = role.Id;
            human.name = role.Name;
            human.level = role.Level;
            human.playerSn = role.PlayerSn;
            // A new player: no money, no props, no daily purchases yet.
            human.money = new DMoney();
            human.prop = new DProp();
            human.dDailyCostBuy = new DDailyCostBuy();
            FillTownHuman(role, human);
            FillGearHuman(role, human);
            return human;
        }
    }

    public class Session
    {
        public readonly TcpClient Tcp;
        public Role Role;

        public Session(TcpClient tcp)
        {
            Tcp = tcp;
        }

        public void Send(msg_base msg)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(0);
            writer.Write(msg._msgid());
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
            byte[] frame = ms.ToArray();
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), frame.Length - 4);
            Tcp.GetStream().Write(frame, 0, frame.Length);
        }
    }
}
