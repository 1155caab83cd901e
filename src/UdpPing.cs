/*
 * Measures UDP round-trip times to hosts, taking a set number of samples from each host. Ping
 * creates per-host state and sends a probe. The asynchronous receive callback timestamps each
 * reply and pushes it into a switch queue, because it runs off the caller's thread. Update must be
 * called regularly: it drains that queue, works out each reply's RTT from the host's last send
 * time, and then either probes again or, once enough samples exist, invokes the host's callback.
 * Close shuts the socket and ends the receive loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using msg;
using Utils;
using UnityEngine;
using System.IO;
using UniCore;
using SoltaDor;

public class UdpPing
{
    public class PingResult
    {
        public string host;
        public int rtt;
        public int recvTick;
    }


    public class PingState
    {
        public string host;
        public int port;
        public int count;
        public int totalRtt;
        public int sendTick;
        public System.Action<PingState> callback;
        public List<int> rtts = new List<int>();
        public object objData;

        /// <summary>
        /// Averages every sample except the first, using integer division: rtts [90, 40, 50] with
        /// totalRtt 180 gives (180 - 90) / 2 = 45.
        /// </summary>
        public int GetAverageRTT()
        {
            if (rtts.Count == 0) return 0;
            if (rtts.Count == 1) return rtts[0];
            int n = totalRtt - rtts[0];
            return n / (rtts.Count - 1);
        }
    }
    private UdpClient m_udpClient;
    private byte[] m_pingPacket = new byte[4];
    private SwitchQueue<PingResult> m_recvQueue = new SwitchQueue<PingResult>(128);
    
    Dictionary<string, PingState> m_pingList = new Dictionary<string, PingState>();
    List<PingState> m_sendQueue = new List<PingState>();

    public UdpPing()
    {
        // Port 0 binds to a port the OS chooses; the 500 ms timeouts apply to blocking calls such
        // as Send, not to BeginReceive.
        m_udpClient = new UdpClient(0);
        m_udpClient.Client.SendTimeout = 500;
        m_udpClient.Client.ReceiveTimeout = 500;
        try
        {
            m_udpClient.BeginReceive(new AsyncCallback(ReceiveCallback), null);
        }
        catch (System.Exception e) { GameLog.ElviVo.Error("UDP Ping Receives Error:" + e.Message); }
    }

    public void Ping(string host, int port, int count, System.Action<PingState> callback, object objData)
    {
        PingState ps = null;
        // An existing entry for the host is reused as is, so a repeat call ignores the new count,
        // callback and data but still sends another probe.
        if (!m_pingList.TryGetValue(host, out ps))
        {
            ps = new PingState();
            ps.host = host;
            ps.port = port;
            ps.count = count;
            ps.callback = callback;
            ps.objData = objData;
            m_pingList.Add(host, ps);
        }
        SendTo(host, port);
    }

    public PingState GetPingState(string host)
    {
        PingState ps = null;
        if (m_pingList.TryGetValue(host, out ps))
            return ps;
        return null;
    }

    public void Update()
    {
        m_recvQueue.Switch();
        // The list is rebuilt each Update from hosts that replied, so a host whose reply never
        // arrives gets no further probes and no callback.
        m_sendQueue.Clear();
        while (!m_recvQueue.Empty())
        {
            var rr = m_recvQueue.Pop();
            PingState ps = null;
            if (!m_pingList.TryGetValue(rr.host, out ps))
                continue;

            // Uses the host's most recent sendTick, so an RTT is accurate only while one probe per
            // host is outstanding.
            rr.rtt = rr.recvTick - ps.sendTick;
            ps.totalRtt += rr.rtt;
            ps.rtts.Add(rr.rtt);
            if (!m_sendQueue.Contains(ps))
                m_sendQueue.Add(ps);
        }

        for (int i = 0; i < m_sendQueue.Count; ++i)
        {
            var ps = m_sendQueue[i];
            // Fewer samples than requested means another probe; otherwise the callback receives
            // the whole state, for example to call GetAverageRTT.
            if (ps.rtts.Count < ps.count)
            {
                SendTo(ps.host, ps.port);
            }
            else
            {
                if (ps.callback != null)
                    ps.callback(ps);
            }
        }
    }
    
    public void Close()
    {
        if (m_udpClient != null)
        {
            m_udpClient.Close();
            m_udpClient = null;
        }
    }


    byte[] GetPingPackage()
    {
        return null;
    }

    void SendTo(string host, int port)
    {
        PingState ps = null;
        // Stamps the send time before sending; a host with no entry is still sent to, but its
        // reply is skipped in Update.
        if (m_pingList.TryGetValue(host, out ps))
            ps.sendTick = Environment.TickCount;
        try
        {
            byte[] data = GetPingPackage();
            m_udpClient.Send(data, data.Length, host, port);
        }
        catch (System.Exception e) { GameLog.ElviVo.Error("UDP Ping Send Error:" + e.Message); }
    }

    void ReceiveCallback(IAsyncResult ar)
    {
        // Close sets the client to null, which stops this loop from re-arming.
        if (m_udpClient == null) return;
        try
        {
            IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            byte[] data = m_udpClient.EndReceive(ar, ref sender);
            GamePacket gp = new GamePacket();
            gp.Decode(data, 4, data.Length);
            MemoryStream ms = new MemoryStream(gp.Body as byte[]);
            msg_base msg = MsgParser.Parse(gp.Type, ms);

            PingResult pr = new PingResult();
            // The key is the replying IP in text form, so a reply matches only when Ping was given
            // that same IP string, not a hostname.
            pr.host = sender.Address.ToString();
            pr.recvTick = Environment.TickCount;

            m_recvQueue.Push(pr);
        }
        catch (System.Exception e) { UnityEngine.Debug.LogError("UDP Ping Receive Error:" + e.Message); }

        // ReceiveAgain
        try
        {
            // Re-arms the receive after every packet, including ones that failed to parse, so one
            // bad datagram does not end listening.
            if (m_udpClient != null)
                m_udpClient.BeginReceive(new AsyncCallback(ReceiveCallback), this);
        }
        catch (System.Exception e) { UnityEngine.Debug.LogError("UDP Ping Receive Error:" + e.Message); }
    }
}
