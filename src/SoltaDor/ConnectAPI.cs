using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Utils;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// TCP link to the game server and UDP link to the fight server. Socket threads only queue
    /// work; connect results, disconnects and received messages reach the game in Update.
    /// Wire format (stubs/GameServer/Game.cs keeps the same): a TCP frame is Int32 length of what
    /// follows, Int32 message id, protobuf body; a UDP datagram is a 4-byte conv prefix (the
    /// player's id, so the fight server knows the sender), Int32 message id, protobuf body.
    /// Integers are little-endian.
    /// </summary>
    public class ConnectAPI : MonoBehaviour
    {
        // Fight-server ids; they go over UDP while the fight link is up.
        private const int FIGHT_MSG_MIN = 11001;
        private const int FIGHT_MSG_MAX = 11094;
        // CSFightPing interval while the fight link is up (seconds); TeamModule times the replies.
        private const float FIGHT_PING_INTERVAL = 1f;

        public static event Action<NetErrors> onConnect;
        public static event Action<NetErrors> onDisconnect;
        public static event Action OnUdpConnect;
        // The source holds no cipher for the game server, so the flag changes nothing.
        public static bool enableCrypto;
        public static bool isUdpReconnecting;

        private static TcpClient s_tcp;
        private static UdpClient s_udp;
        private static List<msg_base> s_cacheMsg = new List<msg_base>();
        private static ConcurrentQueue<Action> s_mainThread = new ConcurrentQueue<Action>();

        // The last fight link, for ReconnectUdp.
        private static string s_udpIP;
        private static int s_udpPort;
        private static EFightType s_udpType;
        private static string s_udpRoomKey;
        private static List<long> s_udpHumanIds;
        private static float s_lastFightPing;

        public static void Connect(string ip, int port)
        {
            CloseTcp();
            TcpClient tcp = new TcpClient();
            tcp.NoDelay = true;
            s_tcp = tcp;
            tcp.ConnectAsync(ip, port).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    s_mainThread.Enqueue(() =>
                    {
                        if (s_tcp != tcp) return;
                        s_tcp = null;
                        if (onConnect != null) onConnect(NetErrors.NE_CONNECT_FAILED);
                    });
                    return;
                }
                s_mainThread.Enqueue(() => { if (s_tcp == tcp && onConnect != null) onConnect(NetErrors.NE_OK); });
                ReceiveTcp(tcp);
            });
        }

        /// <summary>
        /// Closes the link and raises onDisconnect at once; the receive thread then stays quiet.
        /// </summary>
        public static void Disconnect()
        {
            if (s_tcp == null) return;
            CloseTcp();
            if (onDisconnect != null) onDisconnect(NetErrors.NE_OK);
        }

        public static bool Active()
        {
            return s_tcp != null && s_tcp.Connected;
        }

        /// <summary>
        /// Messages wait here until Update sends them, so those queued before a connection are
        /// sent once it is up, unless ClearCacheMsg drops them.
        /// </summary>
        public static void QueuePacket(msg_base msg)
        {
            s_cacheMsg.Add(msg);
        }

        public static void ClearCacheMsg()
        {
            s_cacheMsg.Clear();
        }

        public static void ConnectUdp(string ip, int port, EFightType type, string roomKey, List<long> humanIds, bool isReconnect)
        {
            DisconnectUdp();
            s_udpIP = ip;
            s_udpPort = port;
            s_udpType = type;
            s_udpRoomKey = roomKey;
            s_udpHumanIds = humanIds;
            UdpClient udp = new UdpClient();
            udp.Connect(ip, port);
            s_udp = udp;
            Task.Factory.StartNew(() => ReceiveUdp(udp), TaskCreationOptions.LongRunning);

            CSFightLogin login = new CSFightLogin();
            login.type = type;
            login.roomKey = roomKey;
            login.humanIds.AddRange(humanIds);
            login.isReconnect = isReconnect;
            SendUdp(login);
            if (OnUdpConnect != null) OnUdpConnect();
        }

        public static void DisconnectUdp()
        {
            if (s_udp == null) return;
            s_udp.Close();
            s_udp = null;
        }

        public static void ReconnectUdp()
        {
            isUdpReconnecting = true;
            ConnectUdp(s_udpIP, s_udpPort, s_udpType, s_udpRoomKey, s_udpHumanIds, true);
        }

        public static bool udpClientActive()
        {
            return s_udp != null;
        }

        private void Update()
        {
            Action action;
            while (s_mainThread.TryDequeue(out action))
            {
                action();
            }
            if (udpClientActive() && Time.realtimeSinceStartup - s_lastFightPing >= FIGHT_PING_INTERVAL)
            {
                s_lastFightPing = Time.realtimeSinceStartup;
                CSFightPing ping = new CSFightPing();
                ping.timestamp = (long)(Time.realtimeSinceStartup * 1000);
                SendUdp(ping);
            }
            if (s_cacheMsg.Count == 0) return;
            List<msg_base> left = new List<msg_base>();
            foreach (msg_base msg in s_cacheMsg)
            {
                int id = msg._msgid();
                if (id >= FIGHT_MSG_MIN && id <= FIGHT_MSG_MAX && udpClientActive())
                    SendUdp(msg);
                else if (Active())
                    SendTcp(msg);
                else
                    left.Add(msg);
            }
            s_cacheMsg = left;
        }

        private static byte[] Encode(msg_base msg, int prefix)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(prefix);
            writer.Write(msg._msgid());
            ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
            return ms.ToArray();
        }

        private static void SendTcp(msg_base msg)
        {
            byte[] frame = Encode(msg, 0);
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), frame.Length - 4);
            try
            {
                s_tcp.GetStream().Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                // The receive thread sees the closed socket and reports the disconnect.
                Debug.LogError("ConnectAPI send error: " + e.Message);
                s_tcp.Close();
            }
        }

        private static void SendUdp(msg_base msg)
        {
            byte[] data = Encode(msg, (int)PlayerModel.Instance.humanInfo.id);
            try
            {
                s_udp.Send(data, data.Length);
            }
            catch (Exception e)
            {
                Debug.LogError("ConnectAPI udp send error: " + e.Message);
            }
        }

        private static void CloseTcp()
        {
            if (s_tcp == null) return;
            s_tcp.Close();
            s_tcp = null;
        }

        private static void ReceiveTcp(TcpClient tcp)
        {
            try
            {
                BinaryReader reader = new BinaryReader(tcp.GetStream());
                while (true)
                {
                    int len = reader.ReadInt32();
                    int id = reader.ReadInt32();
                    byte[] body = reader.ReadBytes(len - 4);
                    if (body.Length < len - 4) break;
                    msg_base msg = MsgParser.Parse(id, new MemoryStream(body));
                    s_mainThread.Enqueue(() => { if (s_tcp == tcp) MsgHandler.Call(id, msg); });
                }
            }
            catch (Exception)
            {
            }
            // A link closed by Disconnect or replaced by Connect is not reported again.
            s_mainThread.Enqueue(() =>
            {
                if (s_tcp != tcp) return;
                s_tcp = null;
                if (onDisconnect != null) onDisconnect(NetErrors.NE_DISCONNECT);
            });
        }

        private static void ReceiveUdp(UdpClient udp)
        {
            try
            {
                while (true)
                {
                    System.Net.IPEndPoint sender = null;
                    byte[] data = udp.Receive(ref sender);
                    GamePacket gp = new GamePacket();
                    gp.Decode(data, 4, data.Length);
                    msg_base msg = MsgParser.Parse(gp.Type, new MemoryStream(gp.Body as byte[]));
                    int id = gp.Type;
                    s_mainThread.Enqueue(() => { if (s_udp == udp) MsgHandler.Call(id, msg); });
                }
            }
            catch (Exception)
            {
                // Closed by DisconnectUdp.
            }
        }
    }
}
