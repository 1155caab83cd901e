/*
 * Drives the role selection screen. It shows the roles passed in as panel data, lets the player
 * pick one or create a new one, and logs the chosen role into a game server. Login is a chain:
 * loginServer posts to the center server's "role" endpoint, onGetServerInfo connects the socket to
 * the returned address, onConnectServer sends a CSLogin packet, and the reply arrives as message
 * 1002 in OnSCLoginResult. Role creation posts to "role/create" and on success feeds the new role
 * into the same chain, with m_loginRole as the state every step reads. A 3D preview entity is kept
 * in step with the selected role and ticked from Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using DG.Tweening;
using UniCore;
using msg;
using fastJSON;

namespace SoltaDor
{
    public class RoleListCtrl : BaseCtrl
    {
        private RoleListPanel m_panel;
        /// <summary>
        /// Roles shown in the list. Index i matches the i-th RoleListItem, and onRoleChanged relies
        /// on that order.
        /// </summary>
        private retRoleInfo[] m_roleInfoList;
        /// <summary>
        /// Role currently selected or just created. It is read by onConnectServer and
        /// OnSCLoginResult, so it must not change while a login is in flight.
        /// </summary>
        private retRoleInfo m_loginRole;
        /// <summary>
        /// Filled by OnGetAllServer, which is only requested for the Test source. OnCreateClick
        /// indexes it with the dropdown value.
        /// </summary>
        private retGetLocalServer m_localServers = null;
        /// <summary>
        /// Set once a create request has succeeded, so a second Create click logs in with that role
        /// instead of creating another. It is reset when the panel is shown with existing roles.
        /// </summary>
        private bool m_isCreated = false;
        private PlayerShowEntity m_entity=null;
        /// <summary>
        /// Role the current preview was built from, where null means the default look. CreateEntity
        /// compares against it to avoid rebuilding.
        /// </summary>
        private retRoleInfo m_createEntityInfo = null;
        /// <summary>
        /// Transform of the scene's PlayerPositionInfo, looked up once and then reused as the
        /// preview's anchor.
        /// </summary>
        private Transform m_positionInfoTrans = null;
        /// <summary>
        /// Registers the connect callback and the handler for message 1002, and DeInit removes
        /// both. For the Test source it also requests the local server list that fills the server
        /// dropdown.
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_panel = Panel as RoleListPanel;
            m_panel.m_lstRoleList.InitTemplete<RoleListItem>(null);
            m_panel.m_labVer.text = PlatformModel.Instance.version;
            ConnectAPI.onConnect += onConnectServer;
            if (PlatformModel.Instance.Source == (int)EmSource.Test)
            {
                List<string> paramNames = new List<string>();
                ArrayList paramVals = new ArrayList();
                NetWorkUtils.postUrl(PlatformModel.Instance.CenterURL + "server/getAllLocalServer", paramNames, paramVals, OnGetAllServer);
            }
            MsgHandler.Reg(1002, new MessengerCallback<object>(OnSCLoginResult));
        }
        /// <summary>
        /// Final step of login. On EC_OK it syncs the server time. If MainTownModule has not yet
        /// received all its data, it shows dialog 18, whose callback returns to the login panel;
        /// otherwise it stores the selected role in PlayerModel. On failure it shows the error
        /// code, marks exit, disconnects and re-enables the login button so the player can retry.
        /// </summary>
        private void OnSCLoginResult(object data)
        {
            MainTownModel.Instance.isExit = false;
            PopupManager.ShowWait(false);
            msg.SCLoginResult msg = data as msg.SCLoginResult;
            if (msg.resultCode == (int)EErrorCode.EC_OK)
            {
                TimeModule.Instance.SetServerTime(msg.serverTime);
                if (!MainTownModule.Instance.isRecvAllData)
                {
                    PopupManager.ShowDialog(18, onReturnClick);
                }
                else
                {
                    PlayerModel.Instance.PlayerDbID = m_loginRole.db_id;
                    PlayerModel.Instance.ServerName = m_loginRole.server_name;
                    PlayerModel.Instance.curRoleInfo = m_loginRole;
                }
            }
            else
            {
                PopupManager.ShowTips(msg.resultCode);
                MainTownModel.Instance.isExit = true;
                ConnectAPI.Disconnect();
                m_panel.m_btnLogin.enabled = true;
            }
        }

        private void OnGetAllServer(string data)
        {
            // The literal "ERROR" is treated as a failed request.
            if (data == "ERROR")
            {
                PopupManager.ShowTips("拉取本地服务器失败!!!");
                return;
            }
            // Parse failures and any exception while filling the dropdown are caught and shown as
            // a tip instead of propagating.
            try
            {
                m_localServers = JSON.ToObject<retGetLocalServer>(data);
                if (m_localServers.retcode == 0)
                {
                    // Options are added in the order received, so dropdown value i maps to
                    // servers[i] as used by OnCreateClick.
                    for (int i = 0; i < m_localServers.servers.Count(); ++i)
                    {
                        if (m_panel.m_ddServer != null)
                        {
                            m_panel.m_ddServer.options.Add(new Dropdown.OptionData(m_localServers.servers[i].name));
                        }
                    }
                    if (m_panel.m_ddServer != null)
                        m_panel.m_ddServer.captionText.text = m_localServers.servers[0].name;
                }
            }
            catch (Exception ex)
            {
                PopupManager.ShowTips("拉取本地服务器失败。  原因：" + ex.ToString());
            }
        }

        public override void DeInit()
        {
            base.DeInit();
            ConnectAPI.onConnect -= onConnectServer;
            MsgHandler.UnReg(1002, new MessengerCallback<object>(OnSCLoginResult));
        }

        /// <summary>
        /// The data must be a retRoleInfo array. With no roles it goes straight to the create
        /// layout and hides Back, since there is nothing to return to. Otherwise it selects the
        /// first role, shows its summary and rewires every item's toggle.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_panel.m_labStatus.text = string.Empty;
            m_roleInfoList = (retRoleInfo[])data;
            if (m_roleInfoList.Length == 0)
            {
                OnCreateRoleClick();
                m_panel.m_btnBack.gameObject.SetActive(false);
            }
            else
            {
                m_isCreated = false;
                m_panel.m_btnBack.gameObject.SetActive(true);
                m_panel.m_layCreateRole.SetActive(false);
                m_panel.m_layRoleInfo.SetActive(true);
                m_panel.m_layRoleList.SetActive(false);
                m_loginRole = m_roleInfoList[0];
                m_panel.m_labRoleLv.text = "lv." + m_loginRole.level;
                m_panel.m_labRoleInfo.text = m_loginRole.name;
                m_panel.m_labServer.text = m_loginRole.server_name;
                m_panel.m_lstRoleList.UpdateData(m_roleInfoList);
                // Listeners are removed before being added so repeated shows do not stack
                // handlers. All toggles are cleared first, so switching item 0 on is a real change
                // that fires onValueChanged and runs onRoleChanged for the first role.
                for (int i = 0; i < m_panel.m_lstRoleList.Count(); ++i)
                {
                    m_panel.m_lstRoleList.GetChild<RoleListItem>(i).m_tglSelectRole.onValueChanged.RemoveAllListeners();
                    m_panel.m_lstRoleList.GetChild<RoleListItem>(i).m_tglSelectRole.onValueChanged.AddListener(onRoleChanged);
                    m_panel.m_lstRoleList.GetChild<RoleListItem>(i).m_tglSelectRole.isOn = false;
                }
                m_panel.m_lstRoleList.GetChild<RoleListItem>(0).m_tglSelectRole.isOn = true;
            }
            if (m_entity != null)
            {
                m_entity.ResetPosition();
            }
         
        }
        public override void OnPanelHide()
        {
            base.OnPanelHide();
            RemoveEntity();  
        }

        /// <summary>
        /// Runs before the panel is shown. It starts loading the preview for the first role, or the
        /// default look when the list is empty. IsPanelDataReady then reports readiness once the
        /// preview's resources have loaded.
        /// </summary>
        public override bool RequestPanelData(object data)
        {
          retRoleInfo roleinfo= null;
          retRoleInfo[] roleInfoList = (retRoleInfo[])data;
          if (roleInfoList.Length > 0)
          {
              roleinfo = roleInfoList[0];
          }

            CreateEntity(roleinfo);
            return true;
        }

        public override bool IsPanelDataReady()
        {
            return m_entity.IsResLoaded;
        }


        /// <summary>
        /// The false event from a toggle being switched off is ignored. The chosen role is found by
        /// scanning for the toggle that is on, which needs list order to match m_roleInfoList. The
        /// summary, list close and preview rebuild then follow for that role.
        /// </summary>
        public  void onRoleChanged(bool val)
        {
            if (!val)
                return;
            for (int i = 0; i < m_panel.m_lstRoleList.Count(); ++i)
            {
                if (m_panel.m_lstRoleList.GetChild<RoleListItem>(i).m_tglSelectRole.isOn)
                {
                    m_loginRole = m_roleInfoList[i];break;
                }
            }
            m_panel.m_labRoleLv.text = "Lv." + m_loginRole.level;
            m_panel.m_labRoleInfo.text = m_loginRole.name;
            m_panel.m_labServer.text = m_loginRole.server_name;
            m_panel.m_layRoleList.SetActive(false);
            CreateEntity(m_loginRole);
        }

        public void OnCreateRoleClick()
        {
            // An account may hold at most 3 roles. At 3 or more it shows EC_CREATE_ROLE_FULL and
            // the current layout stays as it is.
            if(m_roleInfoList.Count()>=3)
            {
                PopupManager.ShowTips((int)EErrorCode.EC_CREATE_ROLE_FULL);
                return;
            }
            m_panel.m_layRoleInfo.SetActive(false);
            m_panel.m_layCreateRole.SetActive(true);
            // The dropdown is visible only for the Test source, matching OnCreateClick, which
            // sends select_server only in that case.
            m_panel.m_ddServer.gameObject.SetActive(PlatformModel.Instance.Source==(int)EmSource.Test);
            m_panel.m_txtRoleName.text = RoleNameHelper.GetRandomName(true);
            CreateEntity(null);
        }
        public void onRoleListClick()
        {
            m_panel.m_layRoleList.SetActive(true);
        }
        public void OnEnterClick()
        {
            // Does nothing when the list is empty. Otherwise the login button stays disabled until
            // one of the failure paths or a new panel state re-enables it.
            if (m_roleInfoList.Length>0)
            {
                m_panel.m_btnLogin.enabled = false;
                loginServer(m_loginRole);
            }
        }

        public void onReturnClick()
        {
            // For the Net source the Google Play Games session is signed out before the login
            // panel reopens.
            if(PlatformModel.Instance.Source==(int)EmSource.Net)
            {
                GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
            }
            Singleton<PanelManager>.Instance.Open<LoginPanel>();
        }

        public void OnRandomClick()
        {
            m_panel.m_txtRoleName.text = RoleNameHelper.GetRandomName(true);
        }

        public void OnBackClick()
        {
            m_panel.m_layRoleList.SetActive(false);
            m_panel.m_layRoleInfo.SetActive(true);
            m_panel.m_layCreateRole.SetActive(false);
        }

        /// <summary>
        /// An invalid name leaves the create button enabled. The names and values lists are
        /// parallel, so each paramNames entry needs exactly one paramVals entry in the same order.
        /// Sex, face, head and head_col are always sent as 1.
        /// </summary>
        public void OnCreateClick()
        {
            if (!RoleNameHelper.CheckValid(m_panel.m_txtRoleName.text))
            {
                m_panel.m_btnCreate.enabled = true;
                return;
            }
            // After a successful create, a later click retries login for the created role rather
            // than creating a duplicate.
            if(m_isCreated)
            {
                loginServer(m_loginRole); 
                return;
            }
            // Disabled until onCreateRole reports a failure. On success it stays disabled through
            // the login chain.
            m_panel.m_btnCreate.enabled = false;
            List<string> paramNames = new List<string>();
            ArrayList paramVals = new ArrayList();

            paramNames.Add("MAC");
            paramVals.Add(PlatformModel.Instance.deviceUniqueIdentifier);
            paramNames.Add("IMEI");
            paramVals.Add(string.Empty);
            paramNames.Add("IDFA");
            paramVals.Add(string.Empty);
            paramNames.Add("ver");
            paramVals.Add(PlatformModel.Instance.version);
                
            paramNames.Add("aid");
            paramVals.Add(PlayerModel.Instance.AccountID);
            paramNames.Add("name");
            paramVals.Add(m_panel.m_txtRoleName.text);
            paramNames.Add("sex");
            paramVals.Add(1);
            paramNames.Add("face");
            paramVals.Add(1);
            paramNames.Add("head");
            paramVals.Add(1);
            paramNames.Add("head_col");
            paramVals.Add(1);
            // The selected dropdown entry's sn chooses the server. This requires OnGetAllServer to
            // have filled m_localServers.
            if (PlatformModel.Instance.Source == (int)EmSource.Test)
            {
                paramNames.Add("select_server");
                paramVals.Add(m_localServers.servers[m_panel.m_ddServer.value].sn);
            }
            NetWorkUtils.postUrl(PlatformModel.Instance.CenterURL + "role/create", paramNames, paramVals, onCreateRole);
        }

        /// <summary>
        /// On retcode 0 it marks the role as created, keeps the returned role and continues to
        /// login. Known error codes map to fixed tips. EC_HTTP_DUPLATE_CREATE_ROLE instead shows a
        /// dialog with the server's description, closes this panel and reopens login. Every other
        /// failure, including a parse exception, re-enables the create button.
        /// </summary>
        private void onCreateRole(string data)
        {
            if (data == "ERROR")
            {
                PopupManager.ShowTips(SysMsgManager.GetMsg(12004));
                m_panel.m_btnCreate.enabled = true;
                return;
            }
            try
            {
                retCreateRole info = JSON.ToObject<retCreateRole>(data);
                if(info.retcode==0)
                {
                    m_isCreated = true;
                    m_loginRole = info.role;
                    loginServer(m_loginRole);
                }
                else
                {
                    if (info.retcode == (int)EErrorCode.EC_HTTP_ROLE_EXIST)
                    {
                        PopupManager.ShowTips(12001);
                    }
                    else if (info.retcode == (int)EErrorCode.EC_NAME_CENSORED)
                    {
                        PopupManager.ShowTips(12005);
                    }
                    else if(info.retcode ==(int)EErrorCode.EC_HTTP_DUPLATE_CREATE_ROLE)
                    {
                        PopupManager.ShowDialog(SysMsgManager.GetMsg(14004), HttpLangue.GetDesc(info.desc), SysMsgManager.GetMsg(28));
                       
                        m_panel.m_btnCreate.enabled = true;
                        m_panel.Close();
                        Singleton<PanelManager>.Instance.Open<LoginPanel>();
                        return;
                    }
                    else
                    {
                        PopupManager.ShowTips(SysMsgManager.GetMsg(12007) + info.retcode);
                    }
                    m_panel.m_btnCreate.enabled = true;
                }
            }
            catch (Exception ex)
            {
                PopupManager.ShowTips(SysMsgManager.GetMsg(12008) + ex.ToString());
                m_panel.m_btnCreate.enabled = true;
            }

        }

        /// <summary>
        /// Sends the device fields plus the role's account and role ids to the center server's
        /// "role" endpoint. The reply, handled by onGetServerInfo, carries the game server address.
        /// The wait indicator stays up until OnSCLoginResult or an error path hides it.
        /// </summary>
        private void loginServer(retRoleInfo roleInfo)
        {
            PopupManager.ShowWait(true);
            List<string> paramNames = new List<string>();
            ArrayList paramVals = new ArrayList();

            paramNames.Add("MAC");
            paramVals.Add(PlatformModel.Instance.deviceUniqueIdentifier);
            paramNames.Add("IMEI");
            paramVals.Add(string.Empty);
            paramNames.Add("IDFA");
            paramVals.Add(string.Empty);
            paramNames.Add("ver");
            paramVals.Add(PlatformModel.Instance.version);
                
            // game info
            paramNames.Add("aid");
            paramVals.Add(roleInfo.gm_account_id);
            paramNames.Add("rid");
            paramVals.Add(roleInfo.gm_account_role_id);
            // Stored here so that onConnectServer and OnSCLoginResult work with the same role that
            // was requested.
            m_loginRole = roleInfo;
            NetWorkUtils.postUrl(PlatformModel.Instance.CenterURL + "role", paramNames, paramVals, onGetServerInfo);
        }

        /// <summary>
        /// An "ERROR" response is passed on as null, so OnGetServerInfoErr falls through to the
        /// generic tip. On success the server info is kept in PlayerModel, and the connect result
        /// later arrives in onConnectServer.
        /// </summary>
        private void onGetServerInfo(string data)
        {

            if (data == "ERROR")
            {
                OnGetServerInfoErr(null);
                return;
            }
            retGetServer info = JSON.ToObject<retGetServer>(data);
            if (info.retcode == 0)
            {
                retServerInfo server = info.server;
                 ConnectAPI.ClearCacheMsg();
                ConnectAPI.Connect(server.connIP, server.connPort);
                PlayerModel.Instance.curServerInfo = server;
               
            }
            else
            {
                OnGetServerInfoErr(info);
            }
        }
        /// <summary>
        /// Hides the wait indicator and re-enables both buttons. The duplicate-create code shows a
        /// dialog with the server's description. Anything else, including null info, shows
        /// EC_SERVER_NO_VALID.
        /// </summary>
        private void OnGetServerInfoErr(retGetServer  info)
        {
            PopupManager.ShowWait(false);
            m_panel.m_btnLogin.enabled = true;
            m_panel.m_btnCreate.enabled = true;
            if (info != null && info.retcode == (int)EErrorCode.EC_HTTP_DUPLATE_CREATE_ROLE)
            {
                PopupManager.ShowDialog(SysMsgManager.GetMsg(14004), HttpLangue.GetDesc(info.desc), SysMsgManager.GetMsg(28));
                m_panel.m_btnLogin.enabled = true;
                return;
            }
            PopupManager.ShowTips((int)EErrorCode.EC_SERVER_NO_VALID);
        }

        /// <summary>
        /// Called for every connect attempt through the handler registered in Init. On NE_OK it
        /// builds CSLogin from m_loginRole and the device info and queues it, and the reply comes
        /// back as message 1002. network_type stays unset when reachability is neither carrier nor
        /// LAN. On failure it shows tip 14002 and re-enables both buttons.
        /// </summary>
        private void onConnectServer(NetErrors error)
        {
            if(NetErrors.NE_OK==error)
            {
                msg.CSLogin pac = new msg.CSLogin();
                pac.humanId = m_loginRole.gm_account_role_id;
                pac.dbId = m_loginRole.db_id;
                pac.mac = PlatformModel.Instance.deviceUniqueIdentifier;
                pac.deviceType = SystemInfo.deviceType.ToString();
                pac.deviceOS = SystemInfo.operatingSystem;
                pac.version = PlatformModel.Instance.version;
                pac.resVer = PlatformModel.Instance.resVersion;
                pac.language = EnumUtils.GetEnum<ELanguage>(Localization.GetLocaleName());
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    pac.network_type = "3G/4G";
                }
                else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    pac.network_type = "WIFI";
                }
                pac.network_operator= string.Empty;
                ConnectAPI.QueuePacket(pac);
            }
            else
            {
                PopupManager.ShowWait(false);
                PopupManager.ShowTips(14002);
                m_panel.m_btnLogin.enabled = true;
                m_panel.m_btnCreate.enabled = true;
            }
        }

        /// <summary>
        /// Skips the rebuild when given the same object, or a role with the same player, horse and
        /// cloak sn as the current preview. Otherwise it removes the old preview and builds a new
        /// one.
        /// </summary>
        private void CreateEntity(retRoleInfo info)
        {
            if (m_entity != null)
            {
                if (m_createEntityInfo == info || (m_createEntityInfo!=null&&info!=null && m_createEntityInfo.player_sn == info.player_sn && m_createEntityInfo.horseSn == info.horseSn && m_createEntityInfo.cloak_sn == info.cloak_sn))
                {
                    return;
                }
                RemoveEntity();
            }

            // The lookup is retried only while nothing has been found. If the scene has no
            // PlayerPositionInfo, the entity is given a null transform.
            if(m_positionInfoTrans==null)
            {
                PlayerPositionInfo positionInfo = SceneModule.Instance.GetSceneComponent<PlayerPositionInfo>(m_panel.SceneName);
                if (positionInfo != null)
                {
                    m_positionInfoTrans = positionInfo.transform;
                }
            }

            m_createEntityInfo = info;
            m_entity = new PlayerShowEntity();
            int horseID = 0;
            int playerId = 0;
            int cloakId = 0;
            // A null role gives the default look with player 1 and cloak 1.
            if (info != null)
            {
                playerId = info.player_sn;
                horseID = info.horseSn;
                cloakId = info.cloak_sn;
            }
            else
            {
                playerId = 1;
                cloakId = 1;
            }
            // A horse id of 0 is replaced by 998. For example, a role with player_sn 3, horseSn 0
            // and cloak_sn 2 becomes Init(3, 998, 2, ...).
            if (horseID == 0)
            {
                horseID = 998;
            }
            m_entity.Init(playerId, horseID, cloakId, m_positionInfoTrans, null);
        }

        /// <summary>
        /// Called when the panel hides and before every rebuild, so at most one preview exists at a
        /// time.
        /// </summary>
        private void RemoveEntity()
        {
            if (m_entity != null)
            {
                m_entity.DeInit();
               m_entity = null;
            }
        }

        /// <summary>
        /// Advances the preview by the frame's delta time while one exists.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if(m_entity!=null)
            {
                m_entity.Update(Time.deltaTime);
            }
        }
        public void OpenNoitce()
        {
            Singleton<PanelManager>.Instance.Open<NoticeDescPanel>();
        }
    }
}
