using System;
using System.Collections.Generic;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 跑马灯数据: the notice table, the queues of the two banners (showType 1 and 2), the notice
    /// each banner shows, and the original texts of notices whose text gets times filled in.
    /// Queued notices play once a scene is entered (ScrollBarModule).
    /// </summary>
    public class ScrollBarModel : BaseModel
    {
        public static ScrollBarModel Instance;

        public List<DNotice> Notices = new List<DNotice>();
        public List<DNotice> NoticesTwo = new List<DNotice>();

        public DNotice NowBarData;
        public DNotice NowBarDataTwo;

        public bool IsPlayingOne;
        public bool IsPlayingTwo;
        public bool IsStopOne;
        public bool IsStopTwo;

        /// <summary>
        /// 公告表 from SCNoticeInfo, notices by id.</summary>
        public ListData UsingList = new ListData() { date = new Dictionary<int, DNotice>() };

        /// <summary>
        /// 登录公告 from the account service.</summary>
        public HttpNotice HttpNotices;

        private Dictionary<int, string> m_cache = new Dictionary<int, string>();

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(MsgDef.SCNoticeInfo, OnSCNoticeInfo);
            MsgHandler.Reg(MsgDef.SCNoticeMsg, OnSCNoticeMsg);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCNoticeInfo, OnSCNoticeInfo);
            MsgHandler.UnReg(MsgDef.SCNoticeMsg, OnSCNoticeMsg);
        }

        public override void Reset()
        {
            base.Reset();
            Clear();
            UsingList.date.Clear();
        }

        private void OnSCNoticeInfo(object data)
        {
            SCNoticeInfo recv = data as SCNoticeInfo;
            UsingList.date.Clear();
            for (int i = 0; i < recv.dNotice.Count; i++)
            {
                UsingList.date[recv.dNotice[i].id] = recv.dNotice[i];
            }
        }

        private void OnSCNoticeMsg(object data)
        {
            SCNoticeMsg recv = data as SCNoticeMsg;
            AddNotice(recv.dNotice);
        }

        /// <summary>
        /// 播放公告表中的一条</summary>
        public void CreateNotice(int sn)
        {
            DNotice notice;
            if (UsingList.date.TryGetValue(sn, out notice))
            {
                AddNotice(notice);
            }
        }

        private void AddNotice(DNotice notice)
        {
            string cache = GetCache(notice.id);
            if (!string.IsNullOrEmpty(cache))
            {
                notice.content = cache;
            }
            else
            {
                IntoCaChe(notice);
            }
            string content = SetTimeInfo(notice);
            notice.content = string.IsNullOrEmpty(content) ? notice.content : content;
            List<DNotice> list = notice.showType == 2 ? NoticesTwo : Notices;
            if (!list.Contains(notice))
            {
                list.Add(notice);
            }
        }

        /// <summary>
        /// Fills the minutes left until endTime into the notice text ({0}); empty when the
        /// notice has no end time or no place for it.
        /// </summary>
        public string SetTimeInfo(DNotice notice)
        {
            if (notice.endTime <= 0 || string.IsNullOrEmpty(notice.content) || !notice.content.Contains("{0}"))
            {
                return string.Empty;
            }
            long left = Math.Max(0, notice.endTime - TimeModule.Instance.ServerTime);
            int minutes = (int)Math.Ceiling(left / 60000.0);
            return string.Format(notice.content, minutes);
        }

        /// <summary>
        /// The notice starts playing on the first banner, so it leaves the queue.</summary>
        public void WaitHasLoop(DNotice notice)
        {
            Notices.Remove(notice);
        }

        public void WaitHasLoopTwo(DNotice notice)
        {
            NoticesTwo.Remove(notice);
        }

        /// <summary>
        /// 缓存公告原文; cover replaces a text already cached.</summary>
        public void IntoCaChe(DNotice notice, bool cover = true)
        {
            if (cover || !m_cache.ContainsKey(notice.id))
            {
                m_cache[notice.id] = notice.content;
            }
        }

        public string GetCache(int id)
        {
            string content;
            return m_cache.TryGetValue(id, out content) ? content : string.Empty;
        }

        /// <summary>
        /// 切换语言: the cached texts belong to the old language.</summary>
        public void SwitchLan(ELanguage lan)
        {
            m_cache.Clear();
            Singleton<PanelManager>.Instance.Setlanguage(lan.ToString());
        }

        /// <summary>
        /// 清除滚动条消息数据 and closes both banners.</summary>
        public void Clear()
        {
            Notices.Clear();
            NoticesTwo.Clear();
            m_cache.Clear();
            if (IsPlayingOne)
            {
                Messenger.Broadcast(Messenger_Horse.StopMove);
            }
            if (IsPlayingTwo)
            {
                Messenger.Broadcast(Messenger_Horse.StopMoveTwo);
            }
            // The closing banners may be gone before their fade ends (a relogin closes every panel).
            IsPlayingOne = false;
            IsPlayingTwo = false;
        }
    }
}
