/*
 * Plays the box-opening scene. OnPanelShow takes a box index, closes BoxDescPanel and
 * ChallAwardPanel if open, and remembers the latter in hasBox. It then loads the model from
 * GlobalParamConfig.WeekBoxModels, unless that model is already loaded. A callback chain runs the
 * shake animation, then the open animation with particles, then PlayOver. PlayOver closes this
 * panel and opens GetAwardsPanel. Hiding the panel reopens ChallAwardPanel if it was closed here.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 这是开启宝箱
    /// </summary>
    public class OpenBoxCtrl : BaseCtrl
    {
        private OpenBoxPanel m_panel;
        private bool hasBox;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as OpenBoxPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // The show data must be a boxed int, because it is unboxed directly.
            int index = (int)data;
            if (Singleton<PanelManager>.Instance.IsPanelOpen<BoxDescPanel>())
            {
                PanelManager.Instance.Close<BoxDescPanel>();
            }
            if (Singleton<PanelManager>.Instance.IsPanelOpen<ChallAwardPanel>())
            {
                hasBox = true;
                PanelManager.Instance.Close<ChallAwardPanel>();
            }
            OpenBoxInfo(index);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            if (hasBox)
            {
                PanelManager.Instance.Open<ChallAwardPanel>(null);
                hasBox = false;
            }
        }

        /// <summary>
        /// 打开宝箱
        /// </summary>
        void OpenBoxInfo(int index)
        {
            var conf = ConfModel.Get(GlobalParamConfig.WeekBoxModels[index]);
            GameLog.LinYe.Debug("箱子Index{0}和箱子模型SN{1}", index, conf);
            // If the same asset is already loaded, the reload is skipped and the animation plays
            // at once.
            if (m_panel.model.ModelName != conf.assetName)
            {
                Vector3 pos = new Vector3(20f, -180f, 0);
                Vector3 rotation = new Vector3(0f, 0, 0);
                // The model scale is 700 times the config scale, so a modelScale of 1.5 gives
                // 1050. PlayBoxAni runs once loading finishes.
                m_panel.model.Load(conf.assetName, pos, rotation, 700 * conf.modelScale, PlayBoxAni);
            }
            else
            {
                PlayBoxAni();
            }
        }

        /// <summary>
        /// 播放动画
        /// </summary>
        void PlayBoxAni()
        {
            m_panel.model.Show(true);
            m_panel.model.PlayAnimation("anim_chest_shake", PlayBoxOpen);
        }

        void PlayBoxOpen()
        {
            m_panel.model.PlayAnimation("anim_chest_open", PlayOver);
            m_panel.model.obj.GetComponent<ChestController>().PlayParticleSystem();
        }

        /// <summary>
        /// In week mode GetAwardsPanel gets null, so GetAwardsCtrl falls back to
        /// LotteryModel.awardBoxDatas. In Chall mode it gets the challenge box awards.
        /// </summary>
        void PlayOver()
        {
            m_panel.model.obj.GetComponent<ChestController>().StopParticleSystem();
            ClosePanel();
            switch (ChallengeModel.Instance.BoxOpentypeInfo)
            {
                case BoxOpenType.Week:
                    PanelManager.Instance.Open<GetAwardsPanel>(null);
                    break;
                case BoxOpenType.Chall:
                    PanelManager.Instance.Open<GetAwardsPanel>(ChallengeModel.Instance.challBoxAwards);
                    break;
            }
            // The model is hidden here; PlayBoxAni shows it again the next time a box opens.
            m_panel.model.Show(false);
        }
    }
}
