extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using msg;
using Utils;

namespace SoltaDor.Tests
{
    /// <summary>
    /// Another player: a role of its own (made, or found by name), logged in on its own TCP link
    /// and, in a fight, on its own UDP link; a raw client of the stand-in game server.
    /// </summary>
    sealed class Peer
    {
        public readonly long Id;
        readonly TcpClient m_tcp;
        readonly BinaryReader m_reader;
        UdpClient m_udp;

        public Peer(string name, Action<server::GameServer.Role> setup = null)
        {
            var players = Game.Instance.Server.Players;
            lock (players.Lock)
            {
                var role = players.AllRoles().FirstOrDefault(r => r.Name == name) ?? players.CreateRole(players.GetOrCreateAccount(name), name, 1, 0, 0, 0);
                // Stamina for the team's runs.
                role.Money[(int)EMoney.Act] = 100;
                if (setup != null) setup(role);
                Id = role.Id;
            }
            m_tcp = new TcpClient("127.0.0.1", Game.Instance.GamePort);
            m_reader = new BinaryReader(m_tcp.GetStream());
            Send(new CSLogin { humanId = Id });
        }

        /// <summary>One frame as ConnectAPI writes it: length, message id, protobuf body.</summary>
        public void Send(msg_base m)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(0);
            w.Write(m._msgid());
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, m);
            byte[] frame = ms.ToArray();
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), frame.Length - 4);
            m_tcp.GetStream().Write(frame, 0, frame.Length);
        }

        /// <summary>Reads until a message of type T comes, skipping the others; the game runs meanwhile.</summary>
        public T Wait<T>() where T : msg_base
        {
            return Wait<T>(m => true);
        }

        /// <summary>Reads until a T that matches comes, skipping the others; the game runs meanwhile.</summary>
        public T Wait<T>(Func<T, bool> match) where T : msg_base
        {
            T got = null;
            Game.Instance.Until(() =>
            {
                while (m_tcp.Available > 0)
                {
                    int len = m_reader.ReadInt32();
                    int id = m_reader.ReadInt32();
                    T m = MsgParser.Parse(id, new MemoryStream(m_reader.ReadBytes(len - 4))) as T;
                    if (m != null && match(m)) { got = m; return true; }
                }
                return false;
            }, typeof(T).Name + " at the other player");
            return got;
        }

        /// <summary>The peer's fight client: logs into the room.</summary>
        public void EnterFight(string ip, int port, string roomKey, List<long> humanIds)
        {
            m_udp = new UdpClient();
            m_udp.Connect(ip, port);
            CSFightLogin login = new CSFightLogin { type = EFightType.PVE, roomKey = roomKey };
            login.humanIds.AddRange(humanIds);
            SendUdp(login);
        }

        /// <summary>A datagram as ConnectAPI writes it: the sender's id, message id, protobuf body.</summary>
        public void SendUdp(msg_base m)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((int)Id);
            w.Write(m._msgid());
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, m);
            m_udp.Send(ms.ToArray(), (int)ms.Length);
        }

        public DTeamInfo Create(string name, string password, int repActSn = 3)
        {
            Send(new CSTeamCreate { repActSn = repActSn, teamName = name, password = password });
            return Wait<SCTeamCreate>().teamInfo;
        }

        public void Close()
        {
            m_tcp.Close();
        }
    }
}
