/*
 * Runs a one-line notice bar: a notice arrives through OnPanelShow or the UpdateBarTxt message, is
 * stored in ScrollBarModel.NowBarData and is laid out by ShowBar. Content whose byte count fits
 * m_textCount is shown at the centre and held for a while. Longer content starts at an offset from
 * GetTxtX and is tweened linearly to the mirrored offset. Both paths end in BeginShow and OnEnd,
 * which fade the background and close the panel, clearing IsPlayingOne. All shared state lives in
 * the ScrollBarModel singleton, so NowBarData must be set before Goto runs.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;
using DG.Tweening;
using UniCore;

namespace SoltaDor
{
    public class ScrollBarCtrl:BaseCtrl
    {
        private ScrollBarPanel m_panel;
        /// <summary>
        /// Set in ShowBar from the byte count; ForceShow reads it later to choose between the
        /// static and the scrolling layout.
        /// </summary>
        private bool IsEnough;//文字是否完成

        object id = "tween";//移动效果ID

        /// <summary>
        /// Kept so SetIn and ShowBar can stop a running scroll; Kill(false) skips OnComplete, so a
        /// killed scroll never reaches BeginShow.
        /// </summary>
        Tween movetw;//移动可释放

        /// <summary>
        /// Hold time in seconds that WaitTimeTxt uses when two or more notices are queued.
        /// </summary>
        float ShortTime = 1f;//字幕停留的时间

        public override void Init()
        {
            base.Init();
            m_panel = Panel as ScrollBarPanel;
            // Paired with DeInit, which removes the same two handlers; a pushed notice interrupts
            // through SetIn, and a stop request fades out through CloseThePanel.
            Messenger<DNotice>.AddListener(Messenger_Horse.UpdateBarTxt, SetIn);
            Messenger.AddListener(Messenger_Horse.StopMove, CloseThePanel);
        }


        public override void DeInit()
        {
            base.DeInit();
            Messenger<DNotice>.RemoveListener(Messenger_Horse.UpdateBarTxt, SetIn);
            Messenger.RemoveListener(Messenger_Horse.StopMove, CloseThePanel);
        }

        public override void OnPanelShow(object data)
        {
            GameLog.LandaVel.Debug("滚动条Show");
            ScrollBarModel.Instance.IsPlayingOne = true;
            base.OnPanelShow(data);
            if (null != data)
            {
                // A passed notice wins; otherwise the head of Notices is used, and with an empty
                // queue nothing is shown although IsPlayingOne is already true.
                ScrollBarModel.Instance.NowBarData = data as DNotice;
            }
            else
            {
                if (ScrollBarModel.Instance.Notices.Count<=0)
                {
                    return;
                }
                ScrollBarModel.Instance.NowBarData = ScrollBarModel.Instance.Notices[0];
            }
            Goto();
        }
        //播放喇叭
        void Goto()
        {
            // The model gets the notice before it is displayed; ShowBar then reads NowBarData
            // rather than its parameter.
            ScrollBarModel.Instance.WaitHasLoop(ScrollBarModel.Instance.NowBarData);

            ShowBar(ScrollBarModel.Instance.NowBarData);
        }

        /// <summary>
        /// 插播一条数据
        /// </summary>
        /// <param name="sb"></param>
        private void SetIn(DNotice sb)
        {
            m_panel.ShowImp(true);
            // The model is told about the outgoing notice before NowBarData is replaced; IsStopOne
            // set next makes the following OnEnd close at once unless FadeTxt clears it first.
            ScrollBarModel.Instance.WaitHasLoop(ScrollBarModel.Instance.NowBarData);
            ScrollBarModel.Instance.IsStopOne=true;
            m_panel.m_text.text = string.Empty;
            if (null != movetw)
            {
                movetw.Kill(false);
            }
            // Cancelling OnWaitTxtEnd keeps the previous notice's hold timer from fading out the
            // new one.
            ApplicationMgr.Get().CancelScheduledCallback(OnWaitTxtEnd, null);
            ScrollBarModel.Instance.NowBarData = sb;
            ScrollBarModel.Instance.IsPlayingOne = true;
            Goto();
        }

        /// <summary>
        /// 滚动条
        /// </summary>
        /// <param name="sb"></param>
        private void ShowBar(DNotice sb)
        {
            if (string.IsNullOrEmpty(ScrollBarModel.Instance.NowBarData.content))
            {
                return;
            }
            // The background turns opaque almost at once; the early return above leaves it
            // unchanged for empty content.
            m_panel.m_bg.GetComponent<Image>().DOFade(1, 0.02f);
            if (null == m_panel.m_TextRectTransform)
            {
                return;
            }
            m_panel.m_text.text = string.Empty;
            DOTween.Kill(movetw, false);
            int length = RoleNameHelper.GetByteCount(ScrollBarModel.Instance.NowBarData.content);
            // Example: with m_textCount 40, a 36-byte notice stays static and a 52-byte one
            // scrolls.
            IsEnough = length <= m_panel.m_textCount;
            if (ScrollBarModel.Instance.NowBarData.isForce)
            {
                // Forced notices go in invisible, and all layout waits m_TxtFadeTime for
                // ForceShow; any pending ForceShow is cancelled first so only one fires.
                m_panel.m_text.DOFade(0, 0);
                m_panel.m_text.text = ScrollBarModel.Instance.NowBarData.content;
                ApplicationMgr.Get().CancelScheduledCallback(ForceShow, null);
                ApplicationMgr.Get().ScheduleCallback(m_panel.m_TxtFadeTime, true, ForceShow, null);
            }
            else
            {
                if (IsEnough)
                {
                    m_panel.m_text.text = ScrollBarModel.Instance.NowBarData.content;
                    m_panel.m_TextRectTransform.localPosition = Vector3.zero;
                    m_panel.m_text.DOFade(1, 0);
                    WaitTimeTxt();
                    // Refreshing the ContentSizeFitter lets the text rect's width follow the new
                    // content; the scrolling path depends on this, because OnShow reads
                    // sizeDelta.x after the delay.
                    m_panel.m_text.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
                }
                else
                {
                    m_panel.m_text.text = ScrollBarModel.Instance.NowBarData.content;
                    ApplicationMgr.Get().ScheduleCallback(m_panel.m_TxtFadeTime, true, (date) => { OnShow(ScrollBarModel.Instance.NowBarData); });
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
            // Example: with one queued notice and rollingTime 5 the text holds 5 seconds; with
            // three queued notices it holds ShortTime, 1 second.
            float time = ScrollBarModel.Instance.Notices.Count < 2 ? ScrollBarModel.Instance.NowBarData.rollingTime : ShortTime;
            ApplicationMgr.Get().ScheduleCallback(time, true, OnWaitTxtEnd, null);
        }

        private void OnWaitTxtEnd(object data)
        {
            FadeTxt();
        }
        /// <summary>
        /// 文本消失
        /// </summary>
        private void FadeTxt()
        {
            // Clearing IsStopOne lets OnEnd fade instead of closing at once; the scrolling path
            // reaches BeginShow without this step.
            ScrollBarModel.Instance.IsStopOne=false;
            BeginShow();
        }
        private void OnShow(DNotice sb)
        {
            // The start offset comes from the text width; the text waits one second at that offset
            // before StartMove runs.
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
                // Both fades are instant, so the text ends visible, as in OnShow.
                m_panel.m_text.DOFade(0, 0);
                m_panel.m_text.DOFade(1, 0);
                ApplicationMgr.Get().ScheduleCallback(1, true, (date) => { StartMove(thisX); });
            }
        }

        void StartMove(float thisX)
        {
            // Example: thisX 300 and rollingTime 10 move the text from 300 to -300 at a steady 60
            // units per second; on completion BeginShow runs.
            movetw = m_panel.m_TextRectTransform.DOLocalMoveX(-thisX, ScrollBarModel.Instance.NowBarData.rollingTime).SetId(id);

            movetw.SetEase(Ease.Linear);

            movetw.OnComplete(BeginShow);
        }

        private void OnEnd()
        {
            // SetIn sets this flag and only FadeTxt clears it; while it is set, the panel closes
            // without the background fade.
            if (ScrollBarModel.Instance.IsStopOne)
            {
                Close();
                return;
            }
            // Both branches fade the background over m_TxtFadeTime and then close; the null checks
            // return without closing, which leaves IsPlayingOne true.
            if (ScrollBarModel.Instance.Notices.Count > 0)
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
            else
            {
                CloseThePanel();
            }
        }

        /// <summary>
        /// Handles StopMove and is also OnEnd's fallback; it returns silently when m_bg or its
        /// Image is missing.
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
            // IsPlayingOne is cleared only here, after ClosePanel.
            ScrollBarModel.Instance.IsPlayingOne = false;
        }


        /// <summary>
        /// Returns obj's size along axis (0 horizontal, otherwise vertical) as its
        /// ContentSizeFitter would size it: the min size for MinSize, otherwise the preferred size.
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
            // Cleared on hide, so a later OnPanelShow without data takes the head of Notices.
            ScrollBarModel.Instance.NowBarData = null;
        }
    }
}
