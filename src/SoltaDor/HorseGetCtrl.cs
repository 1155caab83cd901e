/*
 * Drives the panel shown when a horse is unlocked. On show it reads HorseModel.UnLockHorseSn,
 * fills in the name and element icon, hides the UI group and loads the model. The load callback
 * starts a chain of steps. ShowUI grows the model over one second while it runs, DragonToIdle
 * turns it and plays stand, and after a scheduled one-second delay SetUiShow fades the UI in and
 * shows the guide. Hiding the panel clears UnLockHorseSn.
 */
using DG.Tweening;
using UniCore;
using UnityEngine;

namespace SoltaDor
{
    public class HorseGetCtrl : BaseCtrl
    {
        private HorseGetPanel m_panel;

        public override void Init()
        {
            base.Init();

            m_panel = Panel as HorseGetPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            var cfgHorse = ConfHorse.Get(HorseModel.Instance.UnLockHorseSn);
            var cfgModel = ConfModel.Get(cfgHorse.activeModelSn);

            // The button that opens the horse panel appears only for horses whose order is above
            // 1.
            m_panel.m_gotoSee.gameObject.SetActive(cfgHorse.order > 1);
            Vector3 rotation1 = new Vector3(0, -180, 0);
            Vector3 scale1 = new Vector3(0, -327.5f, 0);
            m_panel.m_model.Load(cfgModel.assetName + "_ui", rotation1, scale1 , 200, ShowUI);
            m_panel.m_horseName.text = cfgHorse.name;
            ImageLoader.LoadSprite("weapon_icon003_Element" + cfgHorse.elementType, m_panel.m_skillImg);

            // The UI starts invisible and inactive so SetUiShow can fade it in after the model
            // animation.
            m_panel.m_allUi.alpha = 0;
            m_panel.m_allUi.gameObject.SetActive(false);
        }

        public void OnCloseClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(4, 11);
            }

            ClosePanel();
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            // Cleared on hide; OnPanelShow reads it, so it must be set again before the next show.
            HorseModel.Instance.UnLockHorseSn = 0;
        }

        private void ShowUI()
        {
            m_panel.m_model.PlayAnimation("run");
            // The rotation resets instantly (duration 0) and the scale starts at zero, so the
            // one-second DOScale grows the model from nothing.
            m_panel.m_model.gameObject.transform.DOLocalRotate(Vector3.zero, 0, RotateMode.Fast);
            m_panel.m_model.gameObject.transform.localScale = Vector3.zero;
            m_panel.m_model.gameObject.transform.DOScale(1, 1).OnComplete(DragonToIdle);
        }

        private void DragonToIdle()
        {
            Vector3 rotation2 = new Vector3(0, 55, 0);
            m_panel.m_model.gameObject.transform.DOLocalRotate(rotation2, 0.5f, RotateMode.Fast);
            m_panel.m_model.PlayAnimation("stand");

            // Waits 1.0 seconds after the turn starts before revealing the UI.
            ApplicationMgr.Get().ScheduleCallback(1.0f, true, SetUiShow, null);
        }

        private void SetUiShow(object data)
        {
            m_panel.m_allUi.gameObject.SetActive(true);
            // The guide is shown only after the half-second fade completes.
            m_panel.m_allUi.DOFade(1, 0.5f).OnComplete(Singleton<GuideManager>.Instance.ShowGuide);
        }

        public void GotoHorsePanel()
        {
            Singleton<PanelManager>.Instance.Open<HorsePanel>();
        }
    }
}
