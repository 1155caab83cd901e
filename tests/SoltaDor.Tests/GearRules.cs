extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using msg;
using Utils;

namespace SoltaDor.Tests
{
    /// <summary>
    /// A new role on its own stand-in server, logged in over a raw TCP link in ConnectAPI's
    /// frames: for the gear rules that the panels rest on.
    /// </summary>
    sealed class GearClient
    {
        static server::GameServer.Server s_server;
        static int s_port;

        public readonly server::GameServer.Role Role;
        public readonly SCEquipInfo Equips;
        readonly TcpClient m_tcp;
        readonly BinaryReader m_reader;

        public static server::GameServer.Server Server()
        {
            if (s_server != null) return s_server;
            s_port = FreePort();
            return s_server = server::GameServer.Server.Start(FreePort(), s_port);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public GearClient(string name)
        {
            var srv = Server();
            lock (srv.Players.Lock)
            {
                Role = srv.Players.CreateRole(srv.Players.GetOrCreateAccount(name), name, 1, 0, 0, 0);
            }
            m_tcp = new TcpClient("127.0.0.1", s_port);
            m_reader = new BinaryReader(m_tcp.GetStream());
            Send(new CSLogin { humanId = Role.Id });
            Equips = Wait<SCEquipInfo>();
            Wait<SCStageSwitch>();
        }

        /// <summary>Changes the role's state on the server, under the players' lock.</summary>
        public void Change(Action<server::GameServer.Role> change)
        {
            lock (Server().Players.Lock) change(Role);
        }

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

        /// <summary>Reads until a message of type T comes; the others read on the way go to Seen.</summary>
        public T Wait<T>() where T : msg_base
        {
            m_tcp.ReceiveTimeout = 5000;
            while (true)
            {
                int len = m_reader.ReadInt32();
                int id = m_reader.ReadInt32();
                msg_base m = MsgParser.Parse(id, new MemoryStream(m_reader.ReadBytes(len - 4)));
                if (m is T) return (T)m;
                Seen.Add(m);
            }
        }

        public readonly List<msg_base> Seen = new List<msg_base>();

        /// <summary>The worn piece and the bag pieces of the login data.</summary>
        public DItem Worn { get { return Equips.dItemList.Find(i => i.dEquip.container == 0); } }

        public List<DItem> Bag { get { return Equips.dItemList.FindAll(i => i.dEquip.container == EContainer.Bag && i.itemId[0] != 'h'); } }
    }
}
