using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 任务数据: the quest state shared by TaskModule and the quest panels. The quest replies
    /// themselves are handled in TaskModule.
    /// </summary>
    public class PlayerTaskModel : BaseModel
    {
        public static PlayerTaskModel Instance;

        /// <summary>
        /// 当前操作的任务</summary>
        public int taskNow;

        /// <summary>
        /// 所有任务及其副本 (rebuilt by TaskModule from SCQuestInfo / SCQuestMappingRepSn)</summary>
        public List<GetAllTaskId> m_allTaskIds = new List<GetAllTaskId>();

        /// <summary>
        /// 任务结束面板是否可以显示</summary>
        public bool canshowtaskover;

        /// <summary>
        /// Point of a finished portal quest whose finish display is still pending; 0 when none.</summary>
        public int HasTransTaskOver;

        public bool HasTimeDragonEnd;

        /// <summary>
        /// 当前交互的npc</summary>
        public int m_npcid;

        /// <summary>
        /// 任务地图上选中的章节和节点</summary>
        public int m_chapterid;
        public int m_pointid;

        public int firepoint;

        /// <summary>
        /// Set when a portal quest NPC opens the award panel.</summary>
        public bool RealToTran;

        /// <summary>
        /// 难度文字颜色, set by TaskModule.GetHardStr/GetHardInt.</summary>
        public Color TxtColor = Color.white;

        /// <summary>
        /// Point rewards that can be claimed, indexed by chapter sn.</summary>
        public List<CanGetPoint> TaskData = new List<CanGetPoint>();

        /// <summary>
        /// 章节列表 items of the quest timeline, kept by GameTaskCtrl.</summary>
        public List<TaskItem> List = new List<TaskItem>();

        private int m_lastPoint;

        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        public override void Reset()
        {
            base.Reset();
            Clear();
        }

        /// <summary>
        /// 当前进行到的节点: the point of the main quest; without one, the last point of the
        /// player's tier chapter.
        /// </summary>
        public int Point
        {
            get
            {
                int taskId = PlayerModel.Instance.TaskiD;
                if (taskId > 0)
                {
                    return TaskModule.Instance.FigureOutPointSn(taskId);
                }
                ConfQuestChapter chapter = PlayerModel.Instance.humanInfo != null ? ConfQuestChapter.Get(PlayerModel.Instance.humanInfo.tierId) : null;
                if (chapter != null && chapter.point.Length > 0)
                {
                    return chapter.point[chapter.point.Length - 1];
                }
                return ConfQuestPoint.array.Count > 0 ? ConfQuestPoint.array[ConfQuestPoint.array.Count - 1].sn : 0;
            }
        }

        /// <summary>
        /// 当前章节 (the chapter holding Point)</summary>
        public int TaskID
        {
            get { return TaskModule.Instance.FigureOutTaskSn(Point); }
        }

        /// <summary>
        /// The point stored by SetLastPoint, before the quest finish moves Point on.</summary>
        public int LastPoint
        {
            get { return m_lastPoint; }
        }

        public void SetLastPoint()
        {
            m_lastPoint = Point;
        }

        /// <summary>
        /// 当前所有支线任务, taken from the list before a new quest list replaces it.</summary>
        public List<int> AllBranth
        {
            get { return TaskModule.Instance.GetAllBranth(); }
        }

        /// <summary>
        /// True when the main quest is the first quest of its point.</summary>
        public bool HasFirstTask()
        {
            int taskId = PlayerModel.Instance.TaskiD;
            if (taskId <= 0)
            {
                return false;
            }
            ConfQuestPoint point = ConfQuestPoint.Get(Point);
            return point != null && point.startId == taskId;
        }

        /// <summary>
        /// True when the quest is the last quest of its point, so finishing it breaks the point.</summary>
        public bool HasEndTask(int taskId)
        {
            if (taskId <= 0)
            {
                return false;
            }
            ConfQuestPoint point = ConfQuestPoint.Get(TaskModule.Instance.FigureOutPointSn(taskId));
            return point != null && point.endId == taskId;
        }

        public int GetNextTaskID(int taskId)
        {
            ConfQuest quest = ConfQuest.Get(taskId);
            return quest != null ? quest.followUp : 0;
        }

        public void Clear()
        {
            taskNow = 0;
            m_allTaskIds.Clear();
            canshowtaskover = false;
            HasTransTaskOver = 0;
            HasTimeDragonEnd = false;
            m_npcid = 0;
            m_chapterid = 0;
            m_pointid = 0;
            firepoint = 0;
            RealToTran = false;
            TaskData.Clear();
            List.Clear();
            m_lastPoint = 0;
        }
    }
}
