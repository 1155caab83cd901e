/*
 * Plain data holders with public fields and no methods or validation, so each reference field,
 * such as a list, stays null until something assigns it.
 */
using System.Collections.Generic;
using UnityEngine;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 数据管理
    /// </summary>
    public class CanGetPoint
    {
        public int canchapter;
        /// <summary>
        /// Not initialised here, so reading it before assignment gives null rather than an empty
        /// list.
        /// </summary>
        public List<int> canpoint;
    }
    public class GetAllTaskId
    {
        public int taskid;
        public int taskidRep;
        public int RecommandBat;
        public int PushParam;
    }

    public class AwardData
    {
        public int delay;
        public int sn;
        public int awardid;
        public int awardcount;
        public EItem type;
    }

    public class Itemdata
    {
        public int sn;
        public int id;
        public int count;
        public string name;
        public string icon;
        public int order;
    }
    public class NodeInfo
    {
        public int taskId;
        public ConfRep CfgRep;
        /// <summary>
        /// Like canpoint, this list starts as null.
        /// </summary>
        public List<int> talkRep;
        public bool Istart = false; //任务进行中
    }
}
