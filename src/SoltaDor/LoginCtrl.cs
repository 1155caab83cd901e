/*
 * Drives the login screen. The account text comes from the last saved account, a Google Play Games
 * sign-in, or the device identifier for guests. OnEnterClick posts it with device and platform
 * fields to the central server, and onGetAccountInfo opens the role list on success or re-enables
 * the login button on failure. While the panel loads, it also spawns a player and a dragon show
 * model at scene markers, updates them and ties their visibility to the UI scene, and releases
 * them on hide. The language dropdown is rebuilt on every show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniCore;
using msg;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using Facebook.Unity;

namespace SoltaDor
{
    public class LoginCtrl : BaseCtrl
    {
        private LoginPanel m_panel = null;
        /// <summary>
        /// Marker transforms from the login scene's PlayerPositionInfo components: the first places
        /// the player, the second the dragon.
        /// </summary>
        private Transform m_playerTrans = null;
        private Transform m_dragonTrans = null;
        private PlayerShowEntity m_playerEntity = null;
        private ShowEntity m_dragonEntity = null;

        /// <summary>
        /// Built once and shared by all instances, asking Play Games for the email, a server auth
        /// code and an ID token. The email later becomes the account code.
        /// </summary>
        private static PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .RequestEmail()
            .RequestServerAuthCode(false)
            .RequestIdToken()
            .Build();

        public override void Init()
        {
            base.Init();

            m_panel = this.Panel as LoginPanel;

            // Prefills the field with the account saved by the last OnEnterClick. With none saved,
            // GetString returns an empty string.
            string preAccount = PlayerPrefs.GetString("PreUserAccount");
            m_panel.m_txtAccount.text = preAccount;

            // Only for source 2, the same value OnPanelShow uses for the Google layout. A
            // remembered successful Google sign-in starts a new sign-in automatically at init.
            if (Singleton<PlatformModel>.Instance.Source == 2)
            {
                int loginWithGoogle = PlayerPrefs.GetInt("IsLoginWithGoogle", 0);
                if (loginWithGoogle == 1)
                {
                    OnEnterGoogleClick();
                }
            }
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public void OnEnterClick()
        {
            // Empty account text aborts silently and leaves the button enabled.
            if (m_panel.m_txtAccount.text == string.Empty)
            {
                return;
            }

            // Blocks repeat submissions. onGetAccountInfo re-enables the button on every failure
            // path but leaves it disabled on success.
            m_panel.m_btnLogin.enabled = false;
            PlayerPrefs.SetString("PreUserAccount", m_panel.m_txtAccount.text);
            PlayerModel.Instance.AccountCode = m_panel.m_txtAccount.text;

            // keys and values are parallel lists: entry i of keys names entry i of values in the
            // post.
            List<string> keys = new List<string>();
            ArrayList values = new ArrayList();
            keys.Add("code");
            values.Add(m_panel.m_txtAccount.text);
            keys.Add("mac");
            values.Add(Singleton<PlatformModel>.Instance.deviceUniqueIdentifier);
            keys.Add("source");
            values.Add(Singleton<PlatformModel>.Instance.Source);
            keys.Add("channel");
            values.Add(Singleton<PlatformModel>.Instance.Channel);
            keys.Add("ver");
            values.Add(Singleton<PlatformModel>.Instance.version);
            keys.Add("token");
            values.Add("平台授权码(根据不同平台最后确定)");

            // The server's reply string goes to onGetAccountInfo.
            NetWorkUtils.postUrl(Singleton<PlatformModel>.Instance.CenterURL + "server", keys, values, onGetAccountInfo);
        }

        public void OnEnterGoogleClick()
        {
            // A wait popup covers the sign-in; the callback clears it before branching on the
            // result.
            PopupManager.ShowWait(true, string.Empty);
            // Initialisation and activation must come before Authenticate so that Social.Active is
            // the Play Games platform and localUser can be cast to PlayGamesLocalUser.
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();

            Social.Active.localUser.Authenticate((bool success, string strMsg) =>
            {
                PopupManager.ShowWait(false, string.Empty);
                if (success)
                {
                    PlayGamesLocalUser localUser = (PlayGamesLocalUser)Social.localUser;
                    GameLog.JasonCai.Debug("userName:" + localUser.userName);
                    GameLog.JasonCai.Debug("登录成功");
                    // Set before OnEnterClick so the post carries channel 1.
                    Singleton<PlatformModel>.Instance.Channel = 1;
                    string email = localUser.Email;
                    string idToken = localUser.GetIdToken();
                    m_panel.m_txtAccount.text = email;
                    // Remembering success lets Init sign in automatically next time, and the
                    // failure branch clears it.
                    PlayerPrefs.SetInt("IsLoginWithGoogle", 1);
                    OnEnterClick();

                    // The app event is logged after the server post has been started.
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    parameters.Add("fb_description", "Logined With Google");
                    FB.LogAppEvent("fb_mobile_activate_app", null, parameters);
                }
                else
                {
                    GameLog.JasonCai.Debug("登录失败" + strMsg);
                    PopupManager.ShowTips(strMsg);
                    PlayerPrefs.SetInt("IsLoginWithGoogle", 0);
                }
            });
        }

        public void OnEnterGuestClick()
        {
            // Guests use the device identifier as the account code, which OnEnterClick then also
            // saves as the previous account.
            m_panel.m_txtAccount.text = Singleton<PlatformModel>.Instance.deviceUniqueIdentifier;
            OnEnterClick();
            PlayerPrefs.SetInt("IsLoginWithGoogle", 0);
        }

        public void onGetAccountInfo(string data)
        {
            // A literal ERROR reply restores the button and shows tip 14003 without any parsing.
            if (data == "ERROR")
            {
                m_panel.m_btnLogin.enabled = true;
                PopupManager.ShowTips(14003);
                return;
            }

            retGetAccount ret = fastJSON.JSON.ToObject<retGetAccount>(data);
            // On retcode 0 the account id and any notices are stored, and RoleListPanel opens with
            // the returned role list.
            if (ret.retcode == 0)
            {
                PlayerModel.Instance.AccountID = ret.aid;
                if (!string.IsNullOrEmpty(ret.notice))
                {
                    ScrollBarModel.Instance.HttpNotices = fastJSON.JSON.ToObject<HttpNotice>(ret.notice);
                }
                Singleton<PanelManager>.Instance.Open<RoleListPanel>(ret.roleList);
            }
            else if (ret.retcode == 5206)
            {
                // Code 5206 shows a dialog with the server's desc passed through HttpLangue. Every
                // other code shows tip 14003 followed by the number.
                PopupManager.ShowDialog(SysMsgManager.GetMsg(14004), HttpLangue.GetDesc(ret.desc), SysMsgManager.GetMsg(28), null);
                m_panel.m_btnLogin.enabled = true;
            }
            else
            {
                PopupManager.ShowTips(SysMsgManager.GetMsg(14003) + ret.retcode);
                GameLog.JasonCai.Error("onGetVersionInfo retcode error!!! retCode:" + ret.retcode);
                m_panel.m_btnLogin.enabled = true;
            }
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            // Any live connection is dropped, so a return to login starts without one.
            if (ConnectAPI.Active())
            {
                ConnectAPI.Disconnect();
            }

            // On a return here to choose a role again, the flag is cleared, the panel closes and
            // the login is resent at once with the account text still in the field, skipping the
            // rest of the setup.
            if (MainTownModel.Instance != null && MainTownModel.Instance.isReRole)
            {
                MainTownModel.Instance.isReRole = false;
                ClosePanel();
                OnEnterClick();
                return;
            }

            // Source 2 shows the Google and guest buttons; other sources show the manual account
            // entry.
            bool isGoogle = Singleton<PlatformModel>.Instance.Source == 2;
            m_panel.goGoogle.SetActive(isGoogle);
            m_panel.goLocal.SetActive(!isGoogle);
            m_panel.m_btnLogin.enabled = true;
            m_panel.m_labStatus.text = string.Empty;

            DropDown();

            // Models created by RequestPanelData are only repositioned here, not rebuilt.
            if (m_playerEntity != null)
            {
                m_playerEntity.ResetPosition();
            }

            if (m_dragonEntity != null)
            {
                m_dragonEntity.ResetPosition();
            }
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();

            // The models are released and nulled on hide, so the next RequestPanelData creates
            // them again.
            if (m_playerEntity != null)
            {
                m_playerEntity.DeInit();
                m_playerEntity = null;
            }

            if (m_dragonEntity != null)
            {
                m_dragonEntity.DeInit();
                m_dragonEntity = null;
            }
        }

        public void DropDown()
        {
            m_panel.m_down.options.Clear();

            // Options are rebuilt from every ELanguage name in enum order.
            foreach (ELanguage lan in Enum.GetValues(typeof(ELanguage)))
            {
                if (!m_panel.m_down.options.Contains(new Dropdown.OptionData(lan.ToString())))
                {
                    m_panel.m_down.options.Add(new Dropdown.OptionData(lan.ToString()));
                }
            }

            // The saved language name, defaulting to zhCN, is parsed as a Locale and shifted down
            // by one to a dropdown index; SetLan adds the one back. Enum.Parse throws if the saved
            // string is not a Locale name.
            int index = (int)Enum.Parse(typeof(Locale), PlayerPrefs.GetString("lan", "zhCN"));
            m_panel.m_down.value = index - 1;
        }

        public override bool RequestPanelData(object data)
        {
            // Starts loading the show models and always accepts the request; IsPanelDataReady
            // reports when they are loaded.
            LoadShowEntity();
            return true;
        }

        public override bool IsPanelDataReady()
        {
            // Ready once the player's resources are loaded and the dragon has a GameObject.
            return m_playerEntity.IsResLoaded && m_dragonEntity.gameObject != null;
        }

        private void LoadShowEntity()
        {
            // Markers are looked up only once. With one marker the dragon transform stays null,
            // and with none both do.
            if (m_playerTrans == null)
            {
                PlayerPositionInfo[] positions = SceneModule.Instance.GetSceneComponents<PlayerPositionInfo>(m_panel.SceneName);
                if (positions.Length > 0)
                {
                    m_playerTrans = positions[0].transform;
                }
                if (positions.Length > 1)
                {
                    m_dragonTrans = positions[1].transform;
                }
            }

            if (m_playerEntity == null)
            {
                m_playerEntity = new PlayerShowEntity();
                // Passes the configured player, horse and cloak numbers and the marker, plus a
                // callback that scales the spawned object to 1.2 times its size.
                m_playerEntity.Init(GlobalParamConfig.loginShowPlayerSn,
                    GlobalParamConfig.loginShowPlayerHorseSn,
                    GlobalParamConfig.loginShowPlayerCloakSn,
                    m_playerTrans,
                    (GameObject go) =>
                    {
                        go.transform.localScale *= 1.2f;
                    });
            }

            if (m_dragonEntity == null)
            {
                // NPC config 104 supplies the dragon model; if the config is missing, no dragon is
                // created.
                ConfNpc cfgNpc = ConfNpc.Get(104);
                if (cfgNpc != null)
                {
                    m_dragonEntity = new ShowEntity();
                    m_dragonEntity.Init(cfgNpc.modelSn, m_dragonTrans, null);
                }
            }
        }

        public override void OnUISceneShow(bool visible)
        {
            base.OnUISceneShow(visible);

            if (m_playerEntity != null)
            {
                m_playerEntity.Visible = visible;
            }

            if (m_dragonEntity != null)
            {
                m_dragonEntity.Visible = visible;
            }
        }

        public override void Update()
        {
            base.Update();

            // Only the player model gets a per-frame update with the frame delta.
            if (m_playerEntity != null)
            {
                m_playerEntity.Update(Time.deltaTime);
            }
        }
    }
}
