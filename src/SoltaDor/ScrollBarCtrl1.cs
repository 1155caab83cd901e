/*
 * Plays notices on a second bar: a notice arrives through OnPanelShow or the UpdateBarTxtTwo
 * message, goes into ScrollBarModel.NowBarDataTwo and is laid out by ShowBar. Text within
 * m_textCount bytes stays at the centre for a hold time. Longer text scrolls linearly from a
 * GetTxtX offset to its negative. Both paths finish in BeginShow and OnEnd, which fade the
 * background, close the panel and clear IsPlayingTwo. The state it relies on (NoticesTwo,
 * IsStopTwo, IsPlayingTwo) sits in the ScrollBarModel singleton, so NowBarDataTwo must be set
 * before Goto.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;
using DG.Tweening;
using UniCore;

namespace SoltaDor
{
    public class ScrollBarCtrl1 : BaseCtrl
    {
        private ScrollBarPanel1 m_panel;
        /// <summary>
        /// Computed in ShowBar and read again by ForceShow after its delay, so both agree on static
        /// versus scrolling.
        /// </summary>
        private bool IsEnough;//文字是否完成

        object id = "tween";//移动效果ID

        /// <summary>
        /// Held so SetIn and ShowBar can end the scroll; Kill(false) does not run OnComplete, so
        /// BeginShow is skipped for a killed scroll.
        /// </summary>
        Tween movetw;//移动可释放

        /// <summary>
        /// Seconds the text stays when NoticesTwo holds two or more entries.
        /// </summary>
        float ShortTime = 1.5f;//字幕停留的时间


        public override void Init()
        {
            base.Init();
            m_panel = Panel as ScrollBarPanel1;
            // DeInit removes exactly these two handlers; UpdateBarTxtTwo interrupts via SetIn, and
            // StopMoveTwo fades out via CloseThePanel.
            Messenger<DNotice>.AddListener(Messenger_Horse.UpdateBarTxtTwo, SetIn);
            Messenger.AddListener(Messenger_Horse.StopMoveTwo, CloseThePanel);
        }


        public override void DeInit()
        {
            base.DeInit();
            Messenger<DNotice>.RemoveListener(Messenger_Horse.UpdateBarTxtTwo, SetIn);
            Messenger.RemoveListener(Messenger_Horse.StopMoveTwo, CloseThePanel);
        }

        public override void OnPanelShow(object data)
        {
            GameLog.LandaVel.Debug("滚动条Show");
            ScrollBarModel.Instance.IsPlayingTwo = true;
            base.OnPanelShow(data);
            if (null != data)
            {
                // Passed data takes priority; with no data and an empty NoticesTwo, nothing plays
                // although IsPlayingTwo is already set.
                ScrollBarModel.Instance.NowBarDataTwo = data as DNotice;
            }
            else
            {
                if (ScrollBarModel.Instance.NoticesTwo.Count <= 0)
                {
                    return;
                }
                ScrollBarModel.Instance.NowBarDataTwo = ScrollBarModel.Instance.NoticesTwo[0];
            }
            Goto();
        }
        //播放喇叭
        void Goto()
        {
            // The model sees the notice before display; ShowBar uses NowBarDataTwo, not its
            // argument.
            ScrollBarModel.Instance.WaitHasLoopTwo(ScrollBarModel.Instance.NowBarDataTwo);

            ShowBar(ScrollBarModel.Instance.NowBarDataTwo);
        }

        /// <summary>
        /// 插播一条数据
        /// </summary>
        /// <param name="sb"></param>
        private void SetIn(DNotice sb)
        {
            m_panel.ShowImp(true);
            // The outgoing notice is handed to the model before being replaced; IsStopTwo then
            // makes the next OnEnd close immediately unless FadeTxt resets it.
            ScrollBarModel.Instance.WaitHasLoopTwo(ScrollBarModel.Instance.NowBarDataTwo);
            ScrollBarModel.Instance.IsStopTwo=true;
            m_panel.m_text.text = string.Empty;
            if (movetw != null) movetw.Kill(false);
            // Stops the earlier notice's hold timer, which would otherwise fade the new text
            // early.
            ApplicationMgr.Get().CancelScheduledCallback(OnWaitTimeEnd, null);
            ScrollBarModel.Instance.NowBarDataTwo = sb;
            ScrollBarModel.Instance.IsPlayingTwo = true;
            Goto();
        }

        /// <summary>
        /// 滚动条
        /// </summary>
        /// <param name="sb"></param>
        private void ShowBar(DNotice sb)
        {
            if (string.IsNullOrEmpty(ScrollBarModel.Instance.NowBarDataTwo.content))
            {
                return;
            }
            // The background turns visible in 0.02 seconds; empty content returned above, before
            // this fade.
            m_panel.m_bg.GetComponent<Image>().DOFade(1, 0.02f);
            if (null == m_panel.m_TextRectTransform)
            {
                return;
            }
            m_panel.m_text.text = string.Empty;
            DOTween.Kill(movetw, false);
            int length = RoleNameHelper.GetByteCount(ScrollBarModel.Instance.NowBarDataTwo.content);
            // Example: with m_textCount 30, a 24-byte notice is static and a 45-byte one scrolls.
            IsEnough = length <= m_panel.m_textCount;
            if (ScrollBarModel.Instance.NowBarDataTwo.isForce)
            {
                // A forced notice is set while transparent, and layout is delayed by m_TxtFadeTime
                // into ForceShow; cancelling first keeps a single ForceShow pending.
                m_panel.m_text.DOFade(0, 0);
                m_panel.m_text.text = ScrollBarModel.Instance.NowBarDataTwo.content;
                ApplicationMgr.Get().CancelScheduledCallback(ForceShow, null);
                ApplicationMgr.Get().ScheduleCallback(m_panel.m_TxtFadeTime, true, ForceShow, null);
            }
            else
            {
                if (IsEnough)
                {
                    m_panel.m_text.text = ScrollBarModel.Instance.NowBarDataTwo.content;
                    m_panel.m_TextRectTransform.localPosition = Vector3.zero;
                    m_panel.m_text.DOFade(1, 0);
                    WaitTimeTxt();
                    m_panel.m_text.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
                }
                else
                {
                    m_panel.m_text.text = ScrollBarModel.Instance.NowBarDataTwo.content;
                    ApplicationMgr.Get().ScheduleCallback(m_panel.m_TxtFadeTime, true, (date) => { OnShow(ScrollBarModel.Instance.NowBarDataTwo); });
                    // The fitter update resizes the text rect to the new text; OnShow depends on
                    // this width through sizeDelta.x once the delay ends.
                    m_panel.m_text.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
                }
            }
        }

        //开始显示效果
        private void BeginShow()
        {
            m_panel.m_text.DOFade(0, 0);
            OnEnd();
        }
        /// <summary>
        /// 文本已经播放完，等待几秒后淡出
        /// </summary>
        private void WaitTimeTxt()
        {
            // Example: one queued notice with rollingTime 8 holds 8 seconds; two or more hold
            // ShortTime, 1.5 seconds.
            float time = ScrollBarModel.Instance.NoticesTwo.Count < 2 ? ScrollBarModel.Instance.NowBarDataTwo.rollingTime : ShortTime;
            ApplicationMgr.Get().ScheduleCallback(time, true, OnWaitTimeEnd, null);
        }

        private void OnWaitTimeEnd(object data)
        {
            FadeTxt();
        }
        /// <summary>
        /// 文本消失
        /// </summary>
        private void FadeTxt()
        {
            // Resetting IsStopTwo sends OnEnd down the fading branch; the scroll path calls
            // BeginShow directly and keeps the flag.
            ScrollBarModel.Instance.IsStopTwo=false;
            BeginShow();
        }
        private void OnShow(DNotice sb)
        {
            // The offset is derived from the text width; after one second at that offset StartMove
            // begins the scroll.
            float thisX = ScrollBarModule.Instance.GetTxtX(m_panel.m_TextRectTransform.sizeDelta.x);

            m_panel.m_TextRectTransform.localPosition = new Vector3(thisX, 0);
            m_panel.m_text.DOFade(1, 0);
            ApplicationMgr.Get().ScheduleCallback(1, true, (date) => { StartMove(thisX); });
        }

        private void ForceShow(object data)
        {
            if (IsEnough)
            {
                m_panel.m_TextRectTransform.localPosition = Vector3.zero;
                m_panel.m_text.DOFade(1, 0);
                WaitTimeTxt();
            }
            else
            {
                float thisX = ScrollBarModule.Instance.GetTxtX(m_panel.m_TextRectTransform.sizeDelta.x);
                m_panel.m_TextRectTransform.localPosition = new Vector3(thisX, 0);
                // Two instant fades leave the text fully visible, matching OnShow.
                m_panel.m_text.DOFade(0, 0);
                m_panel.m_text.DOFade(1, 0);
                ApplicationMgr.Get().ScheduleCallback(1, true, (date) => { StartMove(thisX); });
            }
        }

        void StartMove(float thisX)
        {
            // Example: thisX 250 and rollingTime 5 carry the text from 250 to -250 at 100 units
            // per second, then call BeginShow.
            movetw = m_panel.m_TextRectTransform.DOLocalMoveX(-thisX, ScrollBarModel.Instance.NowBarDataTwo.rollingTime).SetId(id);

            movetw.SetEase(Ease.Linear);

            movetw.OnComplete(BeginShow);
        }

        private void OnEnd()
        {
            // Set in SetIn and reset only in FadeTxt; while set, the panel closes with no
            // background fade.
            if (ScrollBarModel.Instance.IsStopTwo)
            {
                Close();
                return;
            }
            // Either branch fades the background over m_TxtFadeTime before closing; a missing m_bg
            // or Image returns early, so IsPlayingTwo is not cleared.
            if (ScrollBarModel.Instance.NoticesTwo.Count > 0)
            {
                Image image = null;

                if (null == m_panel.m_bg)
                {
                    return;
                }
                image = m_panel.m_bg.GetComponent<Image>();
                if(null==image)
                {
                    return;
                }
                Tweener tw = image.DOFade(0, m_panel.m_TxtFadeTime);
                tw.OnComplete(() =>
                {
                    Close();

                });
            }
            else
            {
                CloseThePanel();
            }
        }

        /// <summary>
        /// Serves StopMoveTwo and OnEnd's empty-queue case; without m_bg or its Image it does
        /// nothing.
        /// </summary>
        private void CloseThePanel()
        {
            Image image = null;
            if (null == m_panel.m_bg)
            {
                return;
            }
            image = m_panel.m_bg.GetComponent<Image>();
            if (null == image)
            {
                return;
            }
            Tweener tw = image.DOFade(0, m_panel.m_TxtFadeTime);

            tw.OnComplete(() =>
            {
                Close();
            });
        }

        private void Close()
        {
            ClosePanel();
            // The only place IsPlayingTwo is reset, after ClosePanel.
            ScrollBarModel.Instance.IsPlayingTwo = false;
        }


        /// <summary>
        /// Axis 0 reads horizontalFit, any other axis verticalFit; MinSize yields the layout min
        /// size, any other mode the preferred size.
        /// </summary>
        float HandleSelfFittingAlongAxis(int axis, GameObject obj)
        {
            ContentSizeFitter.FitMode fitting = (axis == 0 ? obj.GetComponent<ContentSizeFitter>().horizontalFit : obj.GetComponent<ContentSizeFitter>().verticalFit);
            if (fitting == ContentSizeFitter.FitMode.MinSize)
                return LayoutUtility.GetMinSize(obj.GetComponent<RectTransform>(), axis);
            else
                return LayoutUtility.GetPreferredSize(obj.GetComponent<RectTransform>(), axis);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            // Reset on hide so a later OnPanelShow without data falls back to the first entry of
            // NoticesTwo.
            ScrollBarModel.Instance.NowBarDataTwo = null;
        }
    }
}
