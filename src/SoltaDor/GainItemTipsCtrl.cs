/*
 * Plays the reward popup: on each show it fills the list, fades the rows in one after another,
 * fades them out and then closes itself. Every delayed step goes through Track, so a new show
 * cancels the callbacks still pending from the previous one before scheduling its own.
 */
namespace SoltaDor
{
    using UnityEngine;
    using UnityEngine.UI;
    using DG.Tweening;
    using System.Collections.Generic;
    using UniCore;


    public class GainItemTipsCtrl : BaseCtrl
    {
        GainItemTipsPanel m_panel;

        object m_data;
        object m_finish;
        List<ApplicationMgr.ScheduledCallback> m_scheduled = new List<ApplicationMgr.ScheduledCallback>();

        public override void Init()
        {
            base.Init();
            m_panel = Panel as GainItemTipsPanel;
            m_panel.Layer = PanelLayer.Message;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // A popup shown again before its timers fire would otherwise get fades and a close
            // from the earlier run.
            foreach (ApplicationMgr.ScheduledCallback callback in m_scheduled)
                ApplicationMgr.Get().CancelScheduledCallback(callback);
            m_scheduled.Clear();




            List<GainItem> lstItems = m_panel.lstItems.GetAllChild<GainItem>();
            foreach (GainItem item in lstItems)
            {
                item.GetComponent<CanvasGroup>().alpha = 0;
                m_panel.labTitle.gameObject.SetActive(false);
            }

            { // 提示
                GainItemData[] lstItemdatas = data as GainItemData[];
                m_panel.labTitle.gameObject.SetActive(true);
                if (lstItemdatas != null)
                    m_panel.lstItems.UpdateData(lstItemdatas);

                {
                    {

                        // With itemSpacingTime 0.2, rows start fading in at 0, 0.2 and 0.4
                        // seconds, each over itemShowTime.
                        for (int i = 0; i < m_panel.lstItems.Count(); i++)
                        {
                            GameObject item = m_panel.lstItems.GetChild(i);
                            if (item == null)
                                continue;

                            CanvasGroup group = item.GetComponent<CanvasGroup>();
                            if (group == null)
                                continue;
                            group.alpha = 0;

                            {
                                ApplicationMgr.Get().ScheduleCallback(m_panel.itemSpacingTime * i, false, Track(new ApplicationMgr.ScheduledCallback(m_data =>
                                {
                                    SetGroup(group, 1, m_panel.itemShowTime);
                                })));
                            }

                            {
                                // The fade-out start moves earlier as the index grows. With 3
                                // rows, ShowDelayTime 0.5 and HideTime 0.2, rows 0, 1 and 2 start
                                // fading out at 2.0, 1.8 and 1.6 seconds.
                                float delayTime = lstItemdatas.Length * 0.5f + m_panel.ShowDelayTime + i * -m_panel.HideTime;
                                ApplicationMgr.Get().ScheduleCallback(delayTime, false, Track(new ApplicationMgr.ScheduledCallback(m_data =>
                                {
                                    SetGroup(group, 0, m_panel.HideTime);
                                })));
                            }
                        }
                    }



                    
                    {
                        // The panel closes at count × 0.5 + 1 seconds, e.g. 2.5 seconds for 3
                        // rows, after the fade-outs above have ended.
                        ApplicationMgr.Get().ScheduleCallback(lstItemdatas.Length * 0.5f + 1f, false, Track(new ApplicationMgr.ScheduledCallback(m_finish =>
                        {
                            CloseThePanel();
                        })));
                    }
                }
            }
        }

        /// <summary>
        /// Records a callback so the next OnPanelShow can cancel it, and returns it so it can be
        /// passed straight to ScheduleCallback.
        /// </summary>
        ApplicationMgr.ScheduledCallback Track(ApplicationMgr.ScheduledCallback callback)
        {
            m_scheduled.Add(callback);
            return callback;
        }

        void SetGroup(CanvasGroup group, float value, float time)
        {
            // Unity's bool conversion skips groups that were destroyed before the delayed callback
            // fired; DOFade tweens alpha to the value over time seconds.
            if (group)
                group.DOFade(value, time);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
        }

        void CloseThePanel()
        {
            if (m_panel.labTitle.gameObject)
            {
                m_panel.labTitle.gameObject.SetActive(false);
                ClosePanel();
            }
        }
    }
}
