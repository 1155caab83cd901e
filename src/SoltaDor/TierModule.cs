/*
 * Sends promotion requests and handles the two promotion results. After a successful auto result
 * that carries an ip, when the player's tierId is 0, it moves the connection to that server. The
 * chain is: disconnect, then OnDisconnected connects to the stored ip and port, then OnConnected
 * sends a new login, then OnSCLoginResult finishes. Each handler removes itself once it has fired.
 * The wait popup stays shown across the reconnect and is hidden at the end or on failure.
 */
using UniCore;
using UnityEngine;

namespace SoltaDor
{
    public class TierModule : BaseModule
    {
        public static TierModule Instance;
        /// <summary>
        /// Kept in a field so OnDisconnected can still read the ip and port after the disconnect.
        /// </summary>
        private msg.SCQuestPromoteAutoResult m_respResult;

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(msg.MsgDef.SCQuestPromoteAutoResult, OnSCQuestPromoteAutoResult);
            MsgHandler.Reg(msg.MsgDef.SCQuestPromoteResult, OnSCQuestPromoteResult);
        }

        public override void DeInit()
        {
            MsgHandler.UnReg(msg.MsgDef.SCQuestPromoteAutoResult, OnSCQuestPromoteAutoResult);
            MsgHandler.UnReg(msg.MsgDef.SCQuestPromoteResult, OnSCQuestPromoteResult);
        }
        public override void Reset()
        {
        }

        public void Promote()
        {
            msg.CSQuestPromote msg = new msg.CSQuestPromote();

            ConnectAPI.QueuePacket(msg);
            // The wait popup opened here is closed by whichever result handler runs.
            PopupManager.ShowWait(true);
        }

        void OnSCQuestPromoteResult(object data)
        {
            msg.SCQuestPromoteResult respResult = data as msg.SCQuestPromoteResult;
            PopupManager.ShowWait(false);
            if (respResult.resultCode == 0)
            {
                PopupManager.ShowTips("暂时提示：晋升设置成功!");
            }
            else
            {
                PopupManager.ShowTips(respResult.resultCode);
            }
        }

        void OnSCQuestPromoteAutoResult(object data)
        {
            m_respResult = data as msg.SCQuestPromoteAutoResult;
            if (m_respResult.resultCode == 0)
            {
                // 清除滚动条消息数据
                ScrollBarModel.Instance.Clear();

                if (!string.IsNullOrEmpty(m_respResult.ip) && PlayerModel.Instance.humanInfo.tierId == 0)
                {
                    MainTownModel.Instance.isExit = true;
                    // Removing before adding keeps the handler from being subscribed twice if this
                    // path runs again.
                    ConnectAPI.onDisconnect -= OnDisconnected;
                    ConnectAPI.onDisconnect += OnDisconnected;
                    ConnectAPI.Disconnect();
                }
                else
                {
                    PopupManager.ShowWait(false);
                }                
            }
            else
            {
                PopupManager.ShowWait(false);
                PopupManager.ShowTips(m_respResult.resultCode);
            }
        }

        private void OnDisconnected(NetErrors error)
        {
            ConnectAPI.onConnect -= OnConnected;
            ConnectAPI.onConnect += OnConnected;
            // The handler unsubscribes itself so later disconnects do not start another reconnect.
            ConnectAPI.onDisconnect -= OnDisconnected;

            ConnectAPI.Connect(m_respResult.ip, m_respResult.port);
        }

        void OnConnected(NetErrors error)
        {
            ConnectAPI.onConnect -= OnConnected;
            if (error == NetErrors.NE_OK)
            {
                // These flags are reset before the new login is sent.
                MainTownModule.Instance.isLogined = false;
                MainTownModule.Instance.isEnterRep = false;

                msg.CSLogin login = new msg.CSLogin();
                login.humanId = PlayerModel.Instance.humanInfo.id;
                login.dbId = PlayerModel.Instance.PlayerDbID;
                // The mac field joins the database id and the device identifier into one string.
                login.mac = PlayerModel.Instance.PlayerDbID + Singleton<PlatformModel>.Instance.deviceUniqueIdentifier;
                login.deviceType = SystemInfo.deviceType.ToString();
                login.deviceOS = SystemInfo.operatingSystem;
                login.version = Singleton<PlatformModel>.Instance.version;
                login.resVer = Singleton<PlatformModel>.Instance.resVersion;
                login.language = UniCore.EnumUtils.GetEnum<msg.ELanguage>(Localization.GetLocaleName());
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    // For any other reachability, network_type is left unset.
                    login.network_type = "3G/4G";
                }
                else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    login.network_type = "WIFI";
                }
                login.network_operator = string.Empty;
                ConnectAPI.QueuePacket(login);
            }
            else
            {
                PopupManager.ShowWait(false);
                PopupManager.ShowTips(error.ToString());
            }

            // This runs on both branches, so the login result handler is registered even when the
            // connect failed.
            MsgHandler.Reg(msg.MsgDef.SCLoginResult, OnSCLoginResult);
        }

        void OnSCLoginResult(object data)
        {
            MsgHandler.UnReg(msg.MsgDef.SCLoginResult, OnSCLoginResult);

            // Clears the exit flag that was set before the disconnect, whatever the login result.
            MainTownModel.Instance.isExit = false;

            PopupManager.ShowWait(false);

            msg.SCLoginResult respResult = data as msg.SCLoginResult;
            if (respResult.resultCode == 0)
            {

            }
            else
            {
                PopupManager.ShowTips(respResult.resultCode);
                ConnectAPI.Disconnect();
            }
        }

        public bool checkCanPromote()
        {
            // Always returns false.
            bool flag = false;
            return flag;
        }
    }
}
