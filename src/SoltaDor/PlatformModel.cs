/*
 * Holds client platform settings as a singleton: a resource version cached in memory and persisted
 * to PlayerPrefs, a business version string, a channel number and the center service URL. The
 * constructor first picks CenterURL from Source. It then replaces CenterURL with the
 * SOLTADOR_CENTER_URL environment variable or, when that is unset, with the CenterURL in
 * StreamingAssets/settings.json. Finally it reads Source from the same file. A device identifier
 * is generated once and kept in PlayerPrefs.
 */
using System;
using UnityEngine;

namespace SoltaDor
{
    public class PlatformModel : Singleton<PlatformModel>
    {
        //资源版本
        private int m_curResVersion = 0;
        public int resVersion
        {
            get
            {
                // Zero doubles as "not loaded", so a stored version of 0 is read from PlayerPrefs
                // again on every get.
                if (m_curResVersion == 0)
                {
                    m_curResVersion = PlayerPrefs.GetInt("ResVersion", 0);
                }
                return m_curResVersion;
            }
            set
            {
                // Writes through to PlayerPrefs so the version survives restarts.
                m_curResVersion = value;
                PlayerPrefs.SetInt("ResVersion", m_curResVersion);
            }
        }
        //业务版本
        public string version = "1.0.0";
        //渠道
        public int Channel;
        //登录地址
        public string CenterURL = string.Empty;

        public string deviceUniqueIdentifier
        {
            get
            {
                string str = string.Empty;
                str = PlayerPrefs.GetString("DeviceUniqueIdentifier", string.Empty);
                // The first call on a device creates a GUID and saves it, so later calls return
                // the same string until the key is cleared.
                if (str == string.Empty)
                {
                    Guid genkey = Guid.NewGuid();
                    str = genkey.ToString();
                    PlayerPrefs.SetString("DeviceUniqueIdentifier", str);
                }
                return str;
            }
        }

        //0.内网环境！！打正式包的时候不要用这个地址，正式网用外网地址
        //1.外网
        //2.CBT临时外网

        public int Source = 2;

        public PlatformModel()
        {
            // These branches see the field's initial value 2; the two assignments below replace
            // CenterURL and Source afterwards.
            if (Source == 0)
            {
                CenterURL = "https://test.sample-host.example:44300/";
            }
            else if (Source == 1)
            {
                CenterURL = "https://test.sample-host.example:44300/alicenter/";
            }
            if (Source == 2)
            {
                CenterURL = "https://us.sample-host.example:8090/";
            }
            // The stand-in center service: $SOLTADOR_CENTER_URL, else CenterURL in StreamingAssets/settings.json.
            CenterURL = Environment.GetEnvironmentVariable("SOLTADOR_CENTER_URL") ?? System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "settings.json"))).RootElement.GetProperty("CenterURL").GetString();
            // The stand-in servers are the intranet (EmSource.Test): Source in settings.json.
            Source = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "settings.json"))).RootElement.GetProperty("Source").GetInt32();
        }
    }
}
