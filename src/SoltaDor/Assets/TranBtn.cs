/*
 * A list button for a transport panel: UpdateData stores a TranSportData entry and shows its name,
 * and OnClick picks a destination from the entry's sn and then closes the TransportPanel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor.Assets
{
    public class TranBtn : UIListItem
    {
        public Text m_info;
        TranSportData m_conf;
        public override void UpdateData(object data)
        {
            m_conf = (TranSportData)data;
            m_info.text = m_conf.name;
        }

        public override void Init(object data)
        {
            base.Init(data);
        }

        /// <summary>
        /// 跳转
        /// </summary>
        public void OnClick()
        {
            // Until UpdateData has run, m_conf is null, so a click does nothing, and the transport
            // panel stays open.
            if (m_conf == null)
                return;

            //判断不同的点击事件
            switch (m_conf.sn)
            {
                //随机秘境，打开随机秘境界面
                case 3:
                    Singleton<PanelManager>.Instance.Open<RandomRepSelectPanel>();
                    break;

                //跳转指定的副本组队界面
                case 15:
                    // Only this case reads m_conf.value, passing it on as the scene to go to.
                    PublicSceneModule.Instance.GotoScene(m_conf.value);
                    break;

                //跳转时空龙
                case 9999:
                    Singleton<PanelManager>.Instance.Open<TimeDragonPanel>();
                    break;

                //默认跳转主城
                default:
                    MainTownModule.Instance.GotoMainTown();
                    break;
            }
            // This runs after every case, including the main-town default, so the panel closes
            // whichever destination was taken.
            Singleton<PanelManager>.Instance.Close<TransportPanel>();
        }
    }
}
