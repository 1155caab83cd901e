// Stand-in for the fight server: UDP rooms on the loopback address that relay each player's frame actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using msg;
using Utils;

namespace GameServer
{
    /// <summary>
    /// Datagrams as in src/SoltaDor/ConnectAPI.cs: a 4-byte conv prefix (0), Int32 message id,
    /// protobuf body, little-endian. A room is named by the roomKey of CSFightLogin and waits for
    /// as many logins as the login names humans; once every client sent CSFightStart it sends
    /// SCNotifyAction every FRAME_LEN ms with the actions uploaded since the last frame.
    /// </summary>
    public class Fight
    {
        public const int FRAME_LEN = 50;
        public readonly string IP = "127.0.0.1";
        public readonly int Port;

        private class Room
        {
            public int Expected;
            public readonly List<IPEndPoint> Clients = new List<IPEndPoint>();
            public readonly HashSet<IPEndPoint> Started = new HashSet<IPEndPoint>();
            public bool Running;
            public long FrameIdx;
            public readonly List<DFrame> Pending = new List<DFrame>();
        }

        private readonly UdpClient m_udp;
        private readonly Dictionary<string, Room> m_rooms = new Dictionary<string, Room>();
        private readonly Dictionary<IPEndPoint, Room> m_roomOf = new Dictionary<IPEndPoint, Room>();
        private readonly object m_lock = new object();

        public Fight()
        {
            m_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Port = ((IPEndPoint)m_udp.Client.LocalEndPoint).Port;
            Task.Run(Receive);
            Task.Run(Tick);
        }

        private void Receive()
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] data;
                try
                {
                    data = m_udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    // A client's port closed (ICMP); keep serving the others.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                int id = BitConverter.ToInt32(data, 4);
                MemoryStream body = new MemoryStream(data, 8, data.Length - 8);
                lock (m_lock)
                {
                    switch (id)
                    {
                        case MsgDef.CSFightLogin: OnLogin(from, ProtoBuf.Serializer.Deserialize<CSFightLogin>(body)); break;
                        case MsgDef.CSFightStart: OnStart(from); break;
                        case MsgDef.CSUploadAction: OnUpload(from, ProtoBuf.Serializer.Deserialize<CSUploadAction>(body)); break;
                        // Loading progress is the client's own; the room can't tell whose it is.
                        case MsgDef.CSFightLoading: break;
                        case MsgDef.CSFightPlayerDelay: break;
                        default: Console.WriteLine("fight: no handler for message " + id); break;
                    }
                }
            }
        }

        /// <summary>
        /// SCFightLogin to the client; SCFightAllLogin to every client once all are in, and to a
        /// client that comes back to a running room.
        /// </summary>
        private void OnLogin(IPEndPoint from, CSFightLogin login)
        {
            string key = login.roomKey ?? string.Empty;
            Room room;
            if (!m_rooms.TryGetValue(key, out room))
            {
                room = new Room();
                room.Expected = Math.Max(1, login.humanIds.Count);
                m_rooms.Add(key, room);
            }
            if (!room.Clients.Contains(from)) room.Clients.Add(from);
            m_roomOf[from] = room;
            Send(from, new SCFightLogin());
            if (room.Running || login.isReconnect)
            {
                room.Started.Add(from);
                Send(from, new SCFightAllLogin());
            }
            else if (room.Clients.Count == room.Expected)
            {
                foreach (IPEndPoint client in room.Clients) Send(client, new SCFightAllLogin());
            }
        }

        /// <summary>
        /// The room's clients load a new stage (a random rep's next room): frames stop and start
        /// again from 0 once every client sent CSFightStart for it.
        /// </summary>
        public void NewStage(string roomKey)
        {
            lock (m_lock)
            {
                Room room;
                if (!m_rooms.TryGetValue(roomKey, out room)) return;
                room.Running = false;
                room.Started.Clear();
                room.FrameIdx = 0;
                room.Pending.Clear();
            }
        }

        private void OnStart(IPEndPoint from)
        {
            Room room;
            if (!m_roomOf.TryGetValue(from, out room)) return;
            room.Started.Add(from);
            if (room.Running || room.Started.Count < room.Expected) return;
            room.Running = true;
            SCFightStart start = new SCFightStart();
            start.frameLen = FRAME_LEN;
            foreach (IPEndPoint client in room.Clients) Send(client, start);
        }

        private void OnUpload(IPEndPoint from, CSUploadAction upload)
        {
            Room room;
            if (!m_roomOf.TryGetValue(from, out room) || upload.frame == null) return;
            room.Pending.Add(upload.frame);
        }

        private async Task Tick()
        {
            while (true)
            {
                await Task.Delay(FRAME_LEN);
                lock (m_lock)
                {
                    foreach (Room room in m_rooms.Values)
                    {
                        if (!room.Running) continue;
                        SCNotifyAction notify = new SCNotifyAction();
                        notify.frameIdx = room.FrameIdx++;
                        notify.frames.AddRange(room.Pending);
                        room.Pending.Clear();
                        foreach (IPEndPoint client in room.Clients) Send(client, notify);
                    }
                }
            }
        }

        private void Send(IPEndPoint to, msg_base msg)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(0);
            writer.Write(msg._msgid());
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
            byte[] data = ms.ToArray();
            try
            {
                m_udp.Send(data, data.Length, to);
            }
            catch (SocketException)
            {
            }
        }
    }
}
