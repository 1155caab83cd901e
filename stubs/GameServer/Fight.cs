// Stand-in for the fight server: UDP rooms on the loopback address that relay each player's frame actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using msg;
using Utils;

namespace GameServer
{
    /// <summary>
    /// Datagrams as in src/SoltaDor/ConnectAPI.cs: a 4-byte prefix (the sender's human id), Int32
    /// message id, protobuf body, little-endian. A room is named by the roomKey of CSFightLogin and
    /// waits for as many logins as the login names humans; once every client sent CSFightStart it
    /// sends SCNotifyAction every FRAME_LEN ms with the actions uploaded since the last frame, and
    /// keeps them for a client that logs in again.
    /// </summary>
    public class Fight
    {
        public const int FRAME_LEN = 50;
        public readonly string IP = "127.0.0.1";
        public readonly int Port;

        private class Room
        {
            public int Expected;
            // Human id -> the address its datagrams come from now.
            public readonly Dictionary<int, IPEndPoint> Clients = new Dictionary<int, IPEndPoint>();
            public readonly HashSet<int> Started = new HashSet<int>();
            public bool Running;
            public long FrameIdx;
            public readonly List<DFrame> Pending = new List<DFrame>();
            public readonly List<SCNotifyAction> Sent = new List<SCNotifyAction>();
        }

        private readonly UdpClient m_udp;
        private readonly Dictionary<string, Room> m_rooms = new Dictionary<string, Room>();
        private readonly Dictionary<int, Room> m_roomOf = new Dictionary<int, Room>();
        private readonly object m_lock = new object();

        public Fight()
        {
            m_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Port = ((IPEndPoint)m_udp.Client.LocalEndPoint).Port;
            // Own threads: pool threads may all be blocked by socket readers, and frames must not wait.
            new Thread(Receive) { IsBackground = true }.Start();
            new Thread(Tick) { IsBackground = true }.Start();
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
                int human = BitConverter.ToInt32(data, 0);
                int id = BitConverter.ToInt32(data, 4);
                MemoryStream body = new MemoryStream(data, 8, data.Length - 8);
                lock (m_lock)
                {
                    switch (id)
                    {
                        case MsgDef.CSFightLogin: OnLogin(human, from, ProtoBuf.Serializer.Deserialize<CSFightLogin>(body)); break;
                        case MsgDef.CSFightStart: OnStart(human); break;
                        case MsgDef.CSUploadAction: OnUpload(human, ProtoBuf.Serializer.Deserialize<CSUploadAction>(body)); break;
                        case MsgDef.CSFightLoading: OnLoading(human, ProtoBuf.Serializer.Deserialize<CSFightLoading>(body)); break;
                        case MsgDef.CSFightPing: Send(from, new SCFightPing { timestamp = ProtoBuf.Serializer.Deserialize<CSFightPing>(body).timestamp }); break;
                        case MsgDef.CSFightPlayerDelay: break;
                        default: Console.WriteLine("fight: no handler for message " + id); break;
                    }
                }
            }
        }

        /// <summary>
        /// SCFightLogin to the client; SCFightAllLogin to every client once all are in, and to a
        /// client that comes back to a running room, followed by the room's frames so far.
        /// </summary>
        private void OnLogin(int human, IPEndPoint from, CSFightLogin login)
        {
            string key = login.roomKey ?? string.Empty;
            Room room;
            if (!m_rooms.TryGetValue(key, out room))
            {
                room = new Room();
                room.Expected = Math.Max(1, login.humanIds.Count);
                m_rooms.Add(key, room);
            }
            room.Clients[human] = from;
            m_roomOf[human] = room;
            Send(from, new SCFightLogin());
            if (room.Running || login.isReconnect)
            {
                room.Started.Add(human);
                Send(from, new SCFightAllLogin());
                foreach (SCNotifyAction notify in room.Sent) Send(from, notify);
            }
            else if (room.Clients.Count == room.Expected)
            {
                foreach (IPEndPoint client in room.Clients.Values) Send(client, new SCFightAllLogin());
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
                room.Sent.Clear();
            }
        }

        /// <summary>
        /// The run the room was for is over: its frames stop, and a new run of the same key gets a
        /// new room that waits for every login again.
        /// </summary>
        public void CloseRoom(string roomKey)
        {
            lock (m_lock)
            {
                Room room;
                if (!m_rooms.TryGetValue(roomKey, out room)) return;
                m_rooms.Remove(roomKey);
                foreach (int human in room.Clients.Keys)
                {
                    Room now;
                    if (m_roomOf.TryGetValue(human, out now) && now == room) m_roomOf.Remove(human);
                }
            }
        }

        /// <summary>A client's loading progress, shown to the others on their loading screens.</summary>
        private void OnLoading(int human, CSFightLoading loading)
        {
            Room room;
            if (!m_roomOf.TryGetValue(human, out room)) return;
            SCFightLoading progress = new SCFightLoading();
            progress.humanId = human;
            progress.progress = loading.progress;
            foreach (KeyValuePair<int, IPEndPoint> client in room.Clients)
            {
                if (client.Key != human) Send(client.Value, progress);
            }
        }

        private void OnStart(int human)
        {
            Room room;
            if (!m_roomOf.TryGetValue(human, out room)) return;
            room.Started.Add(human);
            if (room.Running || room.Started.Count < room.Expected) return;
            room.Running = true;
            SCFightStart start = new SCFightStart();
            start.frameLen = FRAME_LEN;
            foreach (IPEndPoint client in room.Clients.Values) Send(client, start);
        }

        private void OnUpload(int human, CSUploadAction upload)
        {
            Room room;
            if (!m_roomOf.TryGetValue(human, out room) || upload.frame == null) return;
            room.Pending.Add(upload.frame);
        }

        private void Tick()
        {
            while (true)
            {
                Thread.Sleep(FRAME_LEN);
                lock (m_lock)
                {
                    foreach (Room room in m_rooms.Values)
                    {
                        if (!room.Running) continue;
                        SCNotifyAction notify = new SCNotifyAction();
                        notify.frameIdx = room.FrameIdx++;
                        notify.frames.AddRange(room.Pending);
                        room.Pending.Clear();
                        room.Sent.Add(notify);
                        foreach (IPEndPoint client in room.Clients.Values) Send(client, notify);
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
