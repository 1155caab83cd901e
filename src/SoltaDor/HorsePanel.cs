using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 坐骑马厩界面. The horses stand in the UI scene horseSceneName; HorseCtrl drives the camera.
    /// </summary>
    [PanelCtrlType(typeof(HorseCtrl))]
    [PrefabName("Horse")]
    public class HorsePanel : BasePanel
    {
        public Button m_closeBtn;

        /// <summary>
        /// 坐骑装备背包
        /// </summary>
        public Button m_packagesBtn;

        /// <summary>
        /// Holds the panel's widgets; SetVisible hides it while HorseInfoPanel is over the stable.
        /// </summary>
        public GameObject m_content;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as HorseCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);
            }
            if (m_packagesBtn != null)
            {
                m_packagesBtn.onClick.AddListener(ctrl.OnPackagesClick);
            }
            m_sceneName = GlobalParamConfig.horseSceneName;
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            var ctrl = m_ctrl as HorseCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.OnCloseClick);
            }
            if (m_packagesBtn != null)
            {
                m_packagesBtn.onClick.RemoveListener(ctrl.OnPackagesClick);
            }
        }

        public void SetVisible(bool visible)
        {
            if (m_content != null)
            {
                m_content.SetActive(visible);
            }
        }
    }
}
