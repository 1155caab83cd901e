using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 画质设置: the graphics level chosen in the settings, kept in PlayerPrefs.
    /// </summary>
    public class QualityUtils
    {
        /// <summary>
        /// The values are the settings toggles' indexes.</summary>
        public enum QualityLevel
        {
            Low = 0,
            Medium,
            High,
        }

        public class QualityInfo
        {
            public int quality;
        }

        const string QUALITY_KEY = "GameQuality";

        private static QualityUtils m_instance = null;

        private QualityInfo m_quality = new QualityInfo();

        public static QualityUtils Get()
        {
            if (m_instance == null)
            {
                m_instance = new QualityUtils();
            }
            return m_instance;
        }

        /// <summary>
        /// Reads the stored level; with none stored, or when reset, the default level is used.</summary>
        public void InitGameQuality(bool reset)
        {
            int level = (int)QualityLevel.High;
            if (!reset)
            {
                level = PlayerPrefs.GetInt(QUALITY_KEY, level);
            }
            SetQualityLevel((QualityLevel)level);
        }

        public void SetQualityLevel(QualityLevel level)
        {
            m_quality.quality = (int)level;
            PlayerPrefs.SetInt(QUALITY_KEY, m_quality.quality);
        }

        public QualityInfo GetQuality()
        {
            return m_quality;
        }

        /// <summary>
        /// Read by SceneInfo when a scene is set up.</summary>
        public bool IsShadowEnable
        {
            get { return m_quality.quality >= (int)QualityLevel.Medium; }
        }

        public bool IsPostProcessingEnable
        {
            get { return m_quality.quality >= (int)QualityLevel.High; }
        }
    }
}
