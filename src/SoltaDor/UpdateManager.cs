using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 版本检查: asks the center service for the newest version before the game loads, then
    /// plays the intro movie (first start only) or goes on to preload.
    /// </summary>
    public class UpdateManager : MonoBehaviour
    {
        private static UpdateManager m_instance = null;

        public static UpdateManager Instance
        {
            get { return m_instance; }
        }

        void Awake()
        {
            m_instance = this;
        }

        public void StartCheck()
        {
            List<string> keys = new List<string>();
            ArrayList values = new ArrayList();
            keys.Add("ver");
            values.Add(Singleton<PlatformModel>.Instance.version);
            keys.Add("resVer");
            values.Add(Singleton<PlatformModel>.Instance.resVersion);
            keys.Add("source");
            values.Add(Singleton<PlatformModel>.Instance.Source);
            keys.Add("channel");
            values.Add(Singleton<PlatformModel>.Instance.Channel);

            NetWorkUtils.postUrl(Singleton<PlatformModel>.Instance.CenterURL + "version", keys, values, OnCheckVersion);
        }

        /// <summary>
        /// Without an answer there is nothing to update against, so the game goes on; the login
        /// request reports the network error. Only a forced update of a different version stops
        /// the start and opens the update page.
        /// </summary>
        private void OnCheckVersion(string data)
        {
            if (data == "ERROR")
            {
                GameLog.Sytabex.Error("check version failed.");
                GoOn();
                return;
            }

            retCheckVersion ret = fastJSON.JSON.ToObject<retCheckVersion>(data);
            if (ret.retcode != 0)
            {
                GameLog.Sytabex.Error("check version retcode:" + ret.retcode);
            }
            else if (ret.isFource == 1 && ret.update != Singleton<PlatformModel>.Instance.version)
            {
                Application.OpenURL(ret.updateURL);
                return;
            }
            GoOn();
        }

        private void GoOn()
        {
            // The movie waits for its tap (BeginCGCommand); its close goes on to preload.
            RawImage imgMovie = Main.Instance.imgMovie;
            if (imgMovie != null && PlayerPrefs.GetInt(PlayerDataConst.IsCGPlayed, 0) == 0)
            {
                imgMovie.gameObject.SetActive(true);
                return;
            }
            Messenger.Broadcast(MsgID.MsgID_CLOSE_MOVIE);
        }
    }
}
