/*
 * View for the Login prefab, paired with LoginCtrl, holding the account field, the login buttons,
 * the language dropdown and the localised labels. OnInit binds the buttons to the controller and
 * the dropdown to SetLan, and takes the scene name from config. OnDeInit removes only the dropdown
 * and login button bindings. SetLan turns a dropdown index into a language name and asks
 * PanelManager to switch only when it differs from the saved one.
 */
using UnityEngine;
using UnityEngine.UI;
using UniCore;
using msg;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

namespace SoltaDor
{
    [PrefabName("Login")]
    [PanelCtrlType(typeof(LoginCtrl))]
    public class LoginPanel : BasePanel
    {
        public Button m_btnLogin = null;
        public InputField m_txtAccount = null;
        public Text m_labStatus = null;
        public Dropdown m_down = null;

        public Button m_btnLoginGoogle = null;
        public Button m_btnLoginGuest = null;
        public GameObject goLocal = null;
        public GameObject goGoogle = null;

        public Text username;
        public Text m_entername;
        public Text BtnText;
        public Text BtnGoogleText;
        public Text BtnGuestText;

        protected override void OnInit()
        {
            base.OnInit();

            LoginCtrl ctrl = m_ctrl as LoginCtrl;
            if (m_btnLogin != null)
            {
                m_btnLogin.onClick.AddListener(ctrl.OnEnterClick);
            }

            if (m_btnLoginGoogle != null)
            {
                m_btnLoginGoogle.onClick.AddListener(ctrl.OnEnterGoogleClick);
            }

            if (m_btnLoginGuest != null)
            {
                m_btnLoginGuest.onClick.AddListener(ctrl.OnEnterGuestClick);
            }

            if (m_down)
            {
                m_down.onValueChanged.AddListener(SetLan);
            }

            m_sceneName = GlobalParamConfig.loginSceneName;
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            LoginCtrl ctrl = m_ctrl as LoginCtrl;

            if (m_down)
            {
                m_down.onValueChanged.RemoveListener(SetLan);
            }

            if (m_btnLogin != null)
            {
                m_btnLogin.onClick.RemoveListener(ctrl.OnEnterClick);
            }
        }

        public override void OnSetText()
        {
            // Each label gets the system message with the given number.
            SysMsgManager.SetText(username, 80);
            SysMsgManager.SetText(BtnText, 81);
            SysMsgManager.SetText(m_entername, 82);
            SysMsgManager.SetText(BtnGoogleText, 216);
            SysMsgManager.SetText(BtnGuestText, 217);
        }

        public void SetLan(int value)
        {
            string PreUserlan = PlayerPrefs.GetString("lan", "zhCN");
            // Adds back the one that LoginCtrl.DropDown subtracts, so dropdown index 2 gives
            // ELanguage value 3.
            ELanguage now = (ELanguage)value + 1;
            string strReqLan = now.ToString();

            // Picking the already saved language does nothing.
            if (PreUserlan == strReqLan)
            {
                return;
            }

            GameLog.LinYe.Debug("点击的序号" + PreUserlan);
            Singleton<PanelManager>.Instance.Setlanguage(strReqLan);
        }

    }
}
