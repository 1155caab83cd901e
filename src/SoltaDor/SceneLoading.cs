using UnityEngine;
using UnityEngine.UI;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 加载界面: the "loading" view with its own canvas above the panels, showing the progress
    /// of preload and scene loads.
    /// </summary>
    public class SceneLoading : MonoBehaviour
    {
        public const string AssetName = "loading";

        public Slider m_progress;
        public Text m_labProgress;

        private static SceneLoading m_instance = null;

        public static SceneLoading Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Replaces the loading view with a fresh, hidden copy. The view is loaded at once, so
        /// Show can follow straight away; it needs the bundle config loaded.</summary>
        public static void LoadNewLoading()
        {
            if (m_instance != null)
            {
                Destroy(m_instance.gameObject);
                m_instance = null;
            }

            Object prefab = AssetLoader.LoadAsset(AssetLoaderEx.GetBundleName(AssetName, BundleType.Panel), AssetName);
            if (prefab == null)
            {
                GameLog.Sytabex.Error("SceneLoading - not find perfab {0}", AssetName);
                return;
            }
            GameObject go = Instantiate(prefab) as GameObject;
            DontDestroyOnLoad(go);
            m_instance = go.GetComponent<SceneLoading>();
            m_instance.Show(false, 0f);
        }

        public void Show(bool visible, float progress)
        {
            if (m_progress != null)
            {
                m_progress.value = progress;
            }
            if (m_labProgress != null)
            {
                m_labProgress.text = Mathf.RoundToInt(progress * 100) + "%";
            }
            gameObject.SetActive(visible);
        }
    }
}
