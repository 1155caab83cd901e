/*
 * Buffers lockstep battle frames from the server and hands them out strictly in frame-index order.
 * Frames arrive one at a time through the SCNotifyAction handler registered in Init, or in bulk
 * through AddBatchFrame. Any frame whose index is not the next expected slot waits in a side cache
 * until the gap before it is filled. StepFrame consumes the ordered list one frame per call and
 * logs each frame's actions, and Stop clears both lists and the read position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// One server frame: its index plus the per-player action data for that frame.
    /// </summary>
    public class BattleFrame
    {
        public long frameIndex;
        public List<DFrame> playerDatas = new List<DFrame>();
    }

    public class BattleFrameModule : BaseModule
    {
        public static BattleFrameModule Instance;

        // 当前帧
        public int CurFrame
        {
            get { return m_frameIndex; }
        }

        public override void Init()
        {
            base.Init();
            Instance = this;

            MsgHandler.Reg(msg.MsgDef.SCNotifyAction, OnNotifyAction);
        }

        public override void DeInit()
        {
            base.DeInit();

            MsgHandler.UnReg(msg.MsgDef.SCNotifyAction, OnNotifyAction);
        }

        void OnNotifyAction(object data)
        {
            var action = data as SCNotifyAction;
            var frame = new BattleFrame();
            frame.frameIndex = action.frameIdx;
            frame.playerDatas = action.frames;
            AddFrame(frame);   
        }

        #region public methods

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            Enable = true;
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            ClearData();
            Enable = false;
        }

        private void ClearData()
        {
            m_battleFrames.Clear();
            m_cachedBattleFrames.Clear();
            m_frameIndex = 0;
        }


        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        public int FrameLength
        {
            get { return m_frameLength; }
            set { m_frameLength = value; }
        }

        /// <summary>
        /// 执行一帧动画
        /// </summary>
        /// <returns>执行哪一帧</returns>
        public BattleFrame StepFrame()
        {
            // Returns null without advancing once every ordered frame has been consumed, that is,
            // when m_frameIndex equals m_battleFrames.Count.
            BattleFrame battleFrame = null;

            if(m_frameIndex < m_battleFrames.Count)
            {
                battleFrame = m_battleFrames[m_frameIndex];
                if(battleFrame != null)
                {
                    m_frameIndex++;
                }
            }

            // 将客户端逻辑帧的指令记录写入日志文件
            if (battleFrame != null)
            {
                GameLog.Fight.Info("FrameIdx:{0}", battleFrame.frameIndex);

                for (int i = 0; i < battleFrame.playerDatas.Count; ++i)
                {
                    var player = battleFrame.playerDatas[i];
                    for (int j = 0; j < player.actions.Count; ++j)
                    {
                        var action = player.actions[j];
                        var param = string.Empty;
                        for (int k = 0; k < action.param.Count; ++k)
                        {
                            // Each parameter gets a bar prefix, so params [1, 2] log as "|1|2" and
                            // an empty list logs an empty string.
                            param += "|" + action.param[k];
                        }
                        GameLog.Fight.Info("battleID:{0},action.type:{1},param:{2}", player.battleID, action.type, param);
                    }
                }
            }

            return battleFrame;
        }

        /// <summary>
        /// The count of contiguous ordered frames, which is also the index the next in-order frame
        /// must carry.
        /// </summary>
        public int GetLastFrameIdx()
        {
            return m_battleFrames.Count;
        }

        /// <summary>
        /// Every batch frame goes to the cache first, even one that is already next in line;
        /// checkCachedFrames then moves whatever has become contiguous.
        /// </summary>
        public void AddBatchFrame(List<msg.DOneFrame> frames)
        {
            for (int i = 0; i < frames.Count; ++i)
            {
                var frme = frames[i];
                var battleFrame = new BattleFrame();
                battleFrame.frameIndex = frme.frameIdx;
                battleFrame.playerDatas = frme.frames;

                m_cachedBattleFrames.Add(battleFrame);
            }

            checkCachedFrames();
        }

        /// <summary>
        /// 添加帧，服务器广播玩家操作时，需要添加帧
        /// </summary>
        /// <param name="frame"></param>
        public void AddFrame(BattleFrame frame)
        {
            // A negative index skips the ordering check and is appended directly; a non-negative
            // index is appended only when it equals the current count.
            if(frame.frameIndex >= 0 && frame.frameIndex != m_battleFrames.Count)
            {
                m_cachedBattleFrames.Add(frame);
            }
            else
            {
                m_battleFrames.Add(frame);

                checkCachedFrames();
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// After each move the scan restarts from the first cached frame, because the new count may
        /// unlock a frame seen earlier. For example, with count 3 and a cache holding 5 and 4,
        /// adding 3 appends it; then 4 is found and moved, the scan restarts, and 5 is moved.
        /// Cached frames whose index is already below the count never match and stay until
        /// ClearData.
        /// </summary>
        private void checkCachedFrames()
        {
            for (int i = 0; i < m_cachedBattleFrames.Count; i++)
            {
                var frame = m_cachedBattleFrames[i];

                if (frame.frameIndex == m_battleFrames.Count)
                {
                    m_battleFrames.Add(frame);
                    m_cachedBattleFrames.RemoveAt(i);
                    i = -1;
                }
            }
        }

        #endregion
        /// <summary>
        /// Each non-negative frame sits at the position equal to its frameIndex.
        /// </summary>
        List<BattleFrame> m_battleFrames = new List<BattleFrame>();
        List<BattleFrame> m_cachedBattleFrames = new List<BattleFrame>();
        /// <summary>
        /// Read position for StepFrame, equal to the number of frames already handed out.
        /// </summary>
        int m_frameIndex = 0;

        int m_frameLength;
    }
}
